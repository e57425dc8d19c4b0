/*
 * Casts a double to int, dropping the fraction toward zero: 7.8 gives 7 and -7.8 gives -7. The int
 * is turned back into a double on the way back.
 */
using System.Globalization;
using System.Windows.Data;

namespace valmebex.Converters;

[ValueConversion(typeof(double), typeof(int))]
public sealed class DoubleToIntConverter : ValueConverter<double, int>
{
	[MustUseReturnValue]
	public override object Convert(double value, Type targetType, object parameter, CultureInfo culture) => (int)value;

	[MustUseReturnValue]
	public override object ConvertBack(int value, Type targetType, object parameter, CultureInfo culture) =>
		System.Convert.ToDouble(value);
}
