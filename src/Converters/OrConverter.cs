/*
 * Multi-value converter that yields true when any bound value is a boxed true; converting back is
 * unsupported.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using JetBrains.Annotations;

namespace valmebex.Converters
{
    [ValueConversion(typeof(bool), typeof(bool))]
    public sealed class OrConverter : IMultiValueConverter
    {
        #region Implementation of IMultiValueConverter

        [MustUseReturnValue]
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Contains compares with Equals, so non-bool entries and unset values are ignored, and
            // an empty array gives false.
            return values.Contains(true);
        }

        [System.Diagnostics.CodeAnalysis.DoesNotReturn]
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion Implementation of IMultiValueConverter
    }
}
