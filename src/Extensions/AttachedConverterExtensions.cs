using System.Windows;
using valmebex.Converters;
using JetBrains.Annotations;

namespace valmebex.Extensions
{
    public static class AttachedConverterExtensions
    {
        /// <summary>
        /// Value that is being passed to an instance of <see cref="IAttachedConverter"/> when <see cref="ConverterProperty"/> is set.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.RegisterAttached(
            "Value",
            typeof(object),
            typeof(AttachedConverterExtensions),
            new FrameworkPropertyMetadata(Boxes.Null, (d, _) => onValueChanged(d)));
        
        /// <summary>
        /// Converter that will take the value set by <see cref="ValueProperty"/> with certain parameters as set from the converter.
        /// </summary>
        public static readonly DependencyProperty ConverterProperty = DependencyProperty.RegisterAttached(
            "Converter",
            typeof(IAttachedConverter),
            typeof(AttachedConverterExtensions),
            new FrameworkPropertyMetadata(Boxes.Null, (d, e) => onConverterChanged(d, (IAttachedConverter)e.OldValue, (IAttachedConverter)e.NewValue)));

        [MustUseReturnValue]
        public static object GetValue(DependencyObject d)
        {
            return d.GetValue(ValueProperty);
        }

        public static void SetValue(this DependencyObject d, object value)
        {
            d.SetValue(ValueProperty, value);
        }

        private static void onValueChanged(DependencyObject d)
        {
            // Every change of Value reruns the current converter. Passing null as the old value
            // means Clear is never called here.
            IAttachedConverter converter = GetConverter(d);
            if ( converter != null )
            {
                onConverterChanged(d, null, converter);
            }
        }

        [MustUseReturnValue]
        public static IAttachedConverter GetConverter(DependencyObject d)
        {
            return d.GetValue<IAttachedConverter>(ConverterProperty);
        }

        public static void SetConverter(this DependencyObject d, IAttachedConverter value)
        {
            d.SetValue(ConverterProperty, value);
        }

        /// <summary>
        /// Triggered when the converter is set using the <see cref="ConverterProperty"/>.
        /// </summary>
        private static void onConverterChanged(DependencyObject d, IAttachedConverter oldValue, IAttachedConverter newValue)
        {
            if ( newValue != null )
            {
                // Converter method may try to locate resources,
                // which will fail if the d is not yet initialized.
                if ( d is FrameworkElement { IsInitialized: false } frameworkElement )
                {
                    frameworkElement.Initialized += frameworkElementInitialized;
                }
                else
                {
                    // This is the static GetValue of this class, which reads the attached Value
                    // property.
                    newValue.Convert(GetValue(d), d);
                }
            }
            else if ( oldValue != null )
            {
                // Clear runs only when the converter is removed. Replacing one converter with
                // another calls Convert on the new one and never calls Clear on the old one.
                oldValue.Clear(d);
            }
        }

        private static void frameworkElementInitialized(object sender, System.EventArgs e)
        {
            if ( sender is FrameworkElement { } frameworkElement )
            {
                // The handler unsubscribes itself, so one subscription produces only one deferred
                // conversion.
                frameworkElement.Initialized -= frameworkElementInitialized;
                // The converter is read again at initialization time. If it was cleared in the
                // meantime, both arguments are null and nothing runs.
                onConverterChanged(frameworkElement, null, GetConverter(frameworkElement));
            }
        }
    }
}
