/*
 * Negates a boolean in both directions, so it also works in two-way bindings. Any non-bool value,
 * null included, becomes null in either direction.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using JetBrains.Annotations;

namespace valmebex.Converters
{
    [ValueConversion(typeof(bool?), typeof(bool?))]
    public sealed class NotConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        [MustUseReturnValue]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A boxed bool? that holds a value arrives as a plain boxed bool, so nullable sources
            // match here too.
            if (value is bool v)
            {
                return !v;
            }

            return null;
        }

        [MustUseReturnValue]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool v)
            {
                return !v;
            }

            return null;
        }

        #endregion Implementation of IValueConverter
    }
}
