/*
 * Base for two-input multi-bindings. The object-array Convert checks that the first two values
 * have the expected types and passes them to the typed abstract Convert; otherwise it returns
 * FallbackValue. Converting back is unsupported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using JetBrains.Annotations;

namespace valmebex.Converters
{
    public abstract class MultiValueConverter<TValue1, TValue2> : IMultiValueConverter
    {
        #region Properties

        /// <summary>
        /// Binding.DoNothing as the default leaves the target unchanged when the inputs don't fit.
        /// </summary>
        [NotNull]
        public object FallbackValue { get; set; } = Binding.DoNothing;

        #endregion Properties

        #region Implementation of IMultiValueConverter

        [MustUseReturnValue]
        [returns: System.Diagnostics.CodeAnalysis.MaybeNull]
        public abstract object Convert(TValue1 value0, TValue2 value1, Type targetType, object parameter, CultureInfo culture);

        [MustUseReturnValue]
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Values past the second are ignored. A null value fails the type pattern and so also
            // yields FallbackValue.
            if ((values != null) && (values.Length >= 2) && values[0] is TValue1 value1 && values[1] is TValue2 value2)
            {
                return Convert(value1, value2, targetType, parameter, culture);
            }

            return FallbackValue;
        }

        [System.Diagnostics.CodeAnalysis.DoesNotReturn]
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion Implementation of IMultiValueConverter
    }
}
