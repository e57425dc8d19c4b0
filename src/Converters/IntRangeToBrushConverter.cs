/*
 * Chooses one of three configurable brushes by the sign of a bound int. The defaults are red for
 * negative, black for zero and green for positive.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace valmebex.Converters;

[ValueConversion(typeof(int), typeof(Brush))]
public sealed class IntRangeToBrushConverter : IValueConverter
{
	public Brush NegativeBrush { get; set; } = Brushes.Red;
	public Brush ZeroBrush { get; set; } = Brushes.Black;
	public Brush PositiveBrush { get; set; } = Brushes.Green;

	public object Convert(object? value, Type targetType, object parameter, CultureInfo culture)
	{
		// Only a boxed int qualifies. Null, a long or a double returns Binding.DoNothing, so the
		// previous brush stays.
		if (value is not int v)
		{
			return Binding.DoNothing;
		}

		if (v > 0)
		{
			return PositiveBrush;
		}

		if (v < 0)
		{
			return NegativeBrush;
		}

		return ZeroBrush;
	}

	[DoesNotReturn]
	public object? ConvertBack(object? value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
