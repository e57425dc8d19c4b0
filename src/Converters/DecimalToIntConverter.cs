/*
 * Converts a decimal to int with an explicit cast, which drops the fraction toward zero: 2.9 gives
 * 2 and -2.9 gives -2. The int is widened back to decimal on the way back.
 */
using System.Globalization;
using System.Windows.Data;

namespace valmebex.Converters;

[ValueConversion(typeof(decimal), typeof(int))]
public sealed class DecimalToIntConverter : ValueConverter<decimal, int>
{
	[MustUseReturnValue]
	public override object Convert(decimal value, Type targetType, object parameter, CultureInfo culture) =>
		(int)value;

	[MustUseReturnValue]
	public override object ConvertBack(int value, Type targetType, object parameter, CultureInfo culture) => System.Convert.ToDecimal(value);
}
