using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using JetBrains.Annotations;

namespace valmebex.Extensions
{
    public static class DependencyObjectExtensions
    {
        /// <summary>
        /// Looks through the ancestors and finds the first element matching specified type, starting with (and including) the specified object.
        /// </summary>
        /// <param name="child">The actual instance on which this method is being performed on.</param>
        /// <param name="predicate">Optional predicate that must return true for the element to be returned.</param>
        /// <typeparam name="T">Type that the child object must be of.</typeparam>
        [ContractAnnotation("child:null=>null")]
        public static T? TryFindParent<T>(this DependencyObject? child, Predicate<T>? predicate = null)
            where T : class
        {
            // The search starts at the parent of child, so child itself is never tested. A null
            // child yields null.
            var parentObject = child.TryGetParentObject();
            if (parentObject == null)
            {
                return default;
            }

            // Actual match
            if (parentObject is T parent)
            {
                // A predicate was specified, which must also return true for it to match.
                if (predicate is null || predicate(parent))
                {
                    return parent;
                }
            }

            // Recursion goes one level per ancestor and ends with null once no further parent
            // exists.
            return parentObject.TryFindParent(predicate);
        }

        /// <summary>
        /// <para>
        /// This method is an alternative to WPFs
        /// <see cref="VisualTreeHelper.GetParent"/> and
        /// <see cref="FrameworkElement.Parent"/>.
        /// </para>
        /// <para>
        /// For unknown reasons when changing the visibilty
        /// of a Window from hidden to collapsed and back to visible the
        /// Parent property of the window's content is set to null.  This
        /// cause our navigation service to crash.
        /// </para>
        /// <para>
        /// This methods adds a new way of getting a parent, by
        /// getting the window associated with the current
        /// <see cref="Dispatcher"/>, which in out case is the
        /// parent of the window's content.
        /// </para>
        /// </summary>
        [ContractAnnotation("null=>null")]
        public static DependencyObject? TryGetParentObject(this DependencyObject? child)
        {
            if(child is null)
            {
                return null;
            }

            // Content elements are not visuals. They are resolved through ContentOperations first
            // and then through their logical parent.
            if ( child is ContentElement contentElement )
            {
                DependencyObject contentParent = ContentOperations.GetParent(contentElement);
                if ( contentParent != null )
                {
                    return contentParent;
                }

                if ( contentElement is FrameworkContentElement frameworkContentElement )
                {
                    return frameworkContentElement.Parent;
                }

                return null;
            }

            // The visual parent takes precedence over the logical parent. A DependencyObject that
            // is neither a ContentElement nor a Visual or Visual3D makes this call throw.
            DependencyObject parent = VisualTreeHelper.GetParent(child);
            if ( parent != null )
            {
                return parent;
            }

            if ( child is FrameworkElement frameworkElement )
            {
                parent = frameworkElement.Parent;
                if ( parent != null )
                {
                    return parent;
                }
            }

            // The last fallback reads Popup.PlacementTarget from child itself. This is non-null
            // only when that value is set on child, as on a Popup.
            return child.GetValue(System.Windows.Controls.Primitives.Popup.PlacementTargetProperty) as DependencyObject;
        }

        /// <summary>
        /// Depth-first search of the visual descendants for the first one that is a <typeparamref name="T"/>.
        /// </summary>
        [MustUseReturnValue]
        public static T? GetVisualChild<T>(this DependencyObject parent)
            where T : class
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if ( child is T match )
                {
                    return match;
                }

                T? descendant = child.GetVisualChild<T>();
                if ( descendant != null )
                {
                    return descendant;
                }
            }

            return null;
        }

        [ContractAnnotation("d:null=>null")]
        public static T? TryFindResource<T>(this DependencyObject? d, object resourceKey)
            where T : class
        {
            // Decompiled the default WPF method and modified it to return null,
            // instead of throwing an exception.

            // If it is a framework element, we take their resources into consideration
            if (d is FrameworkElement frameworkElement)
            {
                // Yields null both when the key is missing and when the resource is not a T.
                return frameworkElement.TryFindResource(resourceKey) as T;
            }

            // These does not inherit from FrameworkElement, so we need specify this too.
            if (d is FrameworkContentElement frameworkContentElement)
            {
                return frameworkContentElement.TryFindResource(resourceKey) as T;
            }

            // Other DependencyObjects have no resource lookup and always yield null.
            return null;
        }

        /// <summary>
        /// Helper to coerce value from within the UI thread by using the Dispatcher.
        /// </summary>
        public static void BeginCoerceValue(this DependencyObject d, DependencyProperty dp, DispatcherPriority priority = DispatcherPriority.Background)
        {
            // The coercion is queued instead of run immediately. The caller continues before it
            // happens and cannot await it, because the returned operation is discarded.
            Dispatcher dispatcher = d.Dispatcher ?? throw new InvalidOperationException("Missing Dispatcher on DependencyObject.");
            _ = dispatcher.InvokeAsync(() => d.CoerceValue(dp), priority);
        }

        /// <summary>
        /// Gets a value that determines whether the element used
        /// is actually displayed in design mode.
        /// </summary>
        [MustUseReturnValue]
        public static bool IsInDesignMode(this DependencyObject element)
        {
            return DesignerProperties.GetIsInDesignMode(element);
        }

        /// <summary>
        /// <see cref="DependencyObject.GetValue(DependencyProperty)"/>
        /// </summary>
        [MustUseReturnValue]
        public static T GetValue<T>(this DependencyObject dependencyObject, DependencyProperty dp)
        {
            // This is a direct cast. It throws InvalidCastException for a value of another type,
            // and NullReferenceException for a null value when T is a non-nullable value type.
            return (T)dependencyObject.GetValue(dp);
        }

      
        public static void SetValueBox(this DependencyObject dependencyObject, DependencyProperty dp, bool value)
        {
            // These overloads go through Boxes, so repeated sets reuse cached boxes instead of
            // allocating.
            dependencyObject.SetValue(dp, Boxes.Box(value));
        }

        public static void SetValueBox(this DependencyObject dependencyObject, DependencyProperty dp, bool? value)
        {
            dependencyObject.SetValue(dp, Boxes.Box(value));
        }

        public static void SetValueBox(this DependencyObject dependencyObject, DependencyProperty dp, Visibility value)
        {
            dependencyObject.SetValue(dp, Boxes.Box(value));
        }

        public static void SetValueBox(this DependencyObject dependencyObject, DependencyPropertyKey key, bool value)
        {
            dependencyObject.SetValue(key, Boxes.Box(value));
        }

        public static void SetValueBox(this DependencyObject dependencyObject, DependencyPropertyKey key, bool? value)
        {
            dependencyObject.SetValue(key, Boxes.Box(value));
        }

        public static void SetValueBox(this DependencyObject dependencyObject, DependencyPropertyKey key, Visibility value)
        {
            dependencyObject.SetValue(key, Boxes.Box(value));
        }
    }
}
