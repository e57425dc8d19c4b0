using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace valmebex.Converters;

/// <summary>
/// Null converts to 0. Text is parsed with the binding culture. Non-numeric input throws.
/// </summary>
[ValueConversion(typeof(object), typeof(GridLength))]
public sealed class GridLengthConverter : IValueConverter
{
	[MustUseReturnValue]
	public object Convert(object? value, Type targetType, object parameter, CultureInfo culture)
		=> new GridLength(System.Convert.ToDouble(value, culture),
						  Unit);

	[DoesNotReturn]
	public object? ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();

	/// <summary>
	/// Star by default, so 2 gives a size of 2*.
	/// </summary>
	public GridUnitType Unit { get; set; } = GridUnitType.Star;
}
