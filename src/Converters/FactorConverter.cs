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
	public override object Convert(IConvertible value, Type targetType, object parameter, CultureInfo culture)
	{
		// A value that is no number, such as "abc" or a date, goes to FallbackValue like any other
		// unmatched value.
		try
		{
			return value.ToDouble(culture) * Factor;
		}
		catch (Exception exception) when (exception is FormatException or InvalidCastException)
		{
			return FallbackValue ?? value;
		}
	}

	public double Factor { get; set; } = 1.0;
}
