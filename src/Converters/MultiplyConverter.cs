using System;
using System.Globalization;
using System.Windows.Data;
using JetBrains.Annotations;

namespace valmebex.Converters
{
    /// <summary>
    /// Multiplies the first two bound values as doubles; any other input yields FallbackValue from
    /// the base class.
    /// </summary>
    [ValueConversion(typeof(IConvertible), typeof(double))]
    public sealed class MultiplyConverter : MultiValueConverter<IConvertible, IConvertible>
    {
        #region Implementation of MultiValueConverter<IConvertible,IConvertible>

        [MustUseReturnValue]
        [returns: System.Diagnostics.CodeAnalysis.MaybeNull]
        public override object Convert(IConvertible value, IConvertible factor, Type targetType, object parameter, CultureInfo culture)
        {
            // Both values are read with the binding culture, so a string such as "1,5" parses
            // according to that culture. A value that is no number, such as "abc" or a date,
            // yields FallbackValue.
            try
            {
                return value.ToDouble(culture) * factor.ToDouble(culture);
            }
            catch (Exception exception) when (exception is FormatException or InvalidCastException)
            {
                return FallbackValue;
            }
        }

        #endregion Implementation of MultiValueConverter<IConvertible,IConvertible>
    }
}
