/*
 * Widens an int to decimal. On the way back it casts to int, dropping the fraction toward zero, so
 * 3.9 returns 3 and -3.9 returns -3.
 */
using System.Globalization;
using System.Windows.Data;

namespace valmebex.Converters;

[ValueConversion(typeof(int), typeof(decimal))]
public sealed class IntToDecimalConverter : ValueConverter<int, decimal>
{
	[MustUseReturnValue]
	public override object Convert(int value, Type targetType, object parameter, CultureInfo culture) => System.Convert.ToDecimal(value);

	[MustUseReturnValue]
	public override object ConvertBack(decimal value, Type targetType, object parameter, CultureInfo culture) => (int)value;
}
