/*
 * Returns false only for a boxed int equal to 0. Null, a double 0.0, a long 0 and every other
 * value give true.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;

namespace valmebex.Converters;

[ValueConversion(typeof(int), typeof(bool))]
public sealed class IsNotZeroConverter : IValueConverter
{
	[MustUseReturnValue]
	public object Convert(object? value, Type targetType, object parameter, CultureInfo culture)
		=> Boxes.Box(!(value is int i && i == 0));

	[DoesNotReturn]
	public object? ConvertBack(object? value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
