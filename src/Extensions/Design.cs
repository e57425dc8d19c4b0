using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using JetBrains.Annotations;

namespace valmebex.Extensions
{
    /// <summary>
    /// Properties used for diagnostics during design-time.
    /// </summary>
    public static class Design
    {
        /// <summary>
        /// Coercion runs before the change callback, so the callback only ever sees the coerced
        /// value.
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.RegisterAttached("Background", typeof(Brush), typeof(Design), new PropertyMetadata(Boxes.Null, onBackgroundChanged, onBackgroundCoerce));

        [MustUseReturnValue]
        public static Brush GetBackground(Control d)
        {
            return d.GetValue<Brush>(BackgroundProperty);
        }

        public static void SetBackground(this Control d, Brush value)
        {
            d.SetValue(BackgroundProperty, value);
        }

        /// <summary>
        /// Ensures that the value is only used in design-mode.
        /// </summary>
        [MustUseReturnValue]
        private static object onBackgroundCoerce(DependencyObject d, object baseValue)
        {
            // Not in design-mode, so there is no use for this value.
            if ( !d.IsInDesignMode() )
            {
                return Boxes.Null;
            }

            return baseValue;
        }

        private static void onBackgroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ( e.NewValue == null )
            {
                // Removing the design brush clears the local value of Control.Background.
                d.ClearValue(Control.BackgroundProperty);
                return;
            }

            // SetCurrentValue leaves any binding on Control.Background in place instead of
            // replacing it.
            d.SetCurrentValue(Control.BackgroundProperty, e.NewValue);
        }
    }
}
