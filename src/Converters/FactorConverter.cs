using System.Globalization;
using System.Windows.Data;

namespace valmebex.Converters;

/// <summary>
/// Scales any convertible value, for example "2" times factor 1.5 gives 3.0. The default factor 1
/// just converts to double.
/// </summary>
[ValueConversion(typeof(IConvertible), typeof(double))]
public class FactorConverter : ValueConverter<IConvertible>
{
	public override object Convert(IConvertible value, Type targetType, object parameter, CultureInfo culture) =>
		value.ToDouble(culture) * Factor;

	public double Factor { get; set; } = 1.0;
}
