/*
 * Moves keyboard focus to an element once it can take focus, either through TryFocus or through
 * the attached FocusOnIsVisible mode. One static field holds the single pending request for the
 * whole application. Each TryFocus drops the previous request's handlers and waits on the event
 * for the first unmet condition. Each of those events calls TryFocus again, which re-checks every
 * condition from the start. The Always mode also refocuses each time the element becomes visible.
 */
using System;
using System.Windows;
using valmebex.Extensions.Logging;
using JetBrains.Annotations;
using Microsoft.Extensions.Logging;

namespace valmebex.Extensions
{
    public static class FrameworkElementExtensions
    {
        private static readonly ILogger log = LogManager.CreateLogger(typeof(FrameworkElementExtensions));

        public static readonly DependencyProperty FocusOnIsVisibleProperty = DependencyProperty.RegisterAttached(
            "FocusOnIsVisible",
            typeof(FocusOnIsVisibleMode),
            typeof(FrameworkElementExtensions),
            new FrameworkPropertyMetadata(FocusOnIsVisibleMode.None, onFocusOnIsVisibleChanged));

        /// <summary>
        /// Set by TryFocus and cleared only by ClearTryFocus, so it still references the element
        /// after a successful focus.
        /// </summary>
        private static FrameworkElement? elementToFocus;

        public static FocusOnIsVisibleMode GetFocusOnIsVisible(DependencyObject d)
        {
            return d.GetValue<FocusOnIsVisibleMode>(FocusOnIsVisibleProperty);
        }

        public static void SetFocusOnIsVisible(DependencyObject d, FocusOnIsVisibleMode value)
        {
            d.SetValue(FocusOnIsVisibleProperty, value);
        }

        private static void onFocusOnIsVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Throws for targets that are not a FrameworkElement, because the focus logic needs
            // Loaded, IsEnabled and IsVisible.
            if (!(d is FrameworkElement element))
            {
                throw new NotSupportedException($"This property can only be attached to object of type {nameof(FrameworkElement)}");
            }

            // Only Always keeps a subscription after the focus succeeded; each mode change drops
            // it first.
            element.IsVisibleChanged -= reFocusOnIsVisible;

            switch ((FocusOnIsVisibleMode)e.NewValue)
            {
                case FocusOnIsVisibleMode.None:
                    // None clears the pending request only when that request belongs to this
                    // element.
                    if (ReferenceEquals(elementToFocus, element))
                    {
                        ClearTryFocus();
                    }
                    break;

                case FocusOnIsVisibleMode.OneTime:
                    TryFocus(element);
                    break;

                case FocusOnIsVisibleMode.Always:
                    // Always focuses again each time the element is shown.
                    element.IsVisibleChanged += reFocusOnIsVisible;
                    TryFocus(element);
                    break;

                default:
                    // Reached only by numeric values outside the defined modes.
                    throw new ArgumentOutOfRangeException(nameof(e), e.NewValue, null);
            }
        }

        private static void reTryFocus(object sender, RoutedEventArgs e)
        {
            TryFocus((FrameworkElement)sender);
        }

        private static void reTryFocus(object sender, DependencyPropertyChangedEventArgs e)
        {
            TryFocus((FrameworkElement)sender);
        }

        private static void reFocusOnIsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Becoming hidden is ignored; only a switch to visible starts a new focus attempt.
            if ((bool)e.NewValue)
            {
                TryFocus((FrameworkElement)sender);
            }
        }

        /// <summary>
        /// Removing all three handlers is harmless even though at most one was added, since
        /// removing a handler that was never subscribed does nothing.
        /// </summary>
        public static void ClearTryFocus()
        {
            if (elementToFocus is null)
            {
                return;
            }

            elementToFocus.Loaded -= reTryFocus;
            elementToFocus.IsEnabledChanged -= reTryFocus;
            elementToFocus.IsVisibleChanged -= reTryFocus;
            elementToFocus = null;
        }

        public static void TryFocus(FrameworkElement element)
        {
            // Only 1 TryFocus is allowed at once.
            ClearTryFocus();

            elementToFocus = element;

            // Conditions are checked in the order loaded, enabled, visible, and each wait
            // subscribes only to the first unmet one. For example, an unloaded and disabled
            // element first waits on Loaded, and on the re-run waits on IsEnabledChanged.
            if (!element.IsLoaded)
            {
                element.Loaded += reTryFocus;
                return;
            }

            if (!element.IsEnabled)
            {
                // The changed events fire on either transition, but the re-run re-checks the
                // condition, so if the element is still disabled it simply subscribes again.
                element.IsEnabledChanged += reTryFocus;
                return;
            }

            if (!element.IsVisible)
            {
                element.IsVisibleChanged += reTryFocus;
                return;
            }

            if (element.Focus())
            {
                return;
            }

            // A failed Focus call is only logged; no further attempt is scheduled for this
            // request.
            log.Debug($"Unable to focus '{element}' (IsLoaded={element.IsLoaded}, Focusable={element.Focusable}, IsEnabled={element.IsEnabled}, IsFocused={element.IsFocused})");
        }

        [MustUseReturnValue]
        public static T FindResource<T>(this FrameworkElement element, object resourceKey)
        {
            // Missing keys throw from FindResource itself, and a resource of another type fails
            // the cast with an InvalidCastException.
            return (T)element.FindResource(resourceKey);
        }

        [MustUseReturnValue]
        public static T FindResource<T>(this FrameworkContentElement element, object resourceKey)
        {
            return (T)element.FindResource(resourceKey);
        }
    }
}
