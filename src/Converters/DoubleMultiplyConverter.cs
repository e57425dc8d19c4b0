/*
 * Multiplies the first bound double by the second, used as a factor. A width of 200 and a factor
 * of 0.5 give 100.
 */
using System.Globalization;
using System.Windows.Data;

namespace valmebex.Converters;

[ValueConversion(typeof(double), typeof(double))]
public sealed class DoubleMultiplyConverter : MultiValueConverter<double, double>
{
	[MustUseReturnValue]
	public override object Convert(double value, double factor, Type targetType, object parameter, CultureInfo culture) => value * factor;
}
