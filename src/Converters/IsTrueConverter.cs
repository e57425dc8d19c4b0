/*
 * Yields true only for a boxed bool true. False, null, the string "True" and any other value give
 * false, and converting back throws.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;

namespace valmebex.Converters;

[ValueConversion(typeof(object), typeof(bool))]
public sealed class IsTrueConverter : IValueConverter
{
	public object Convert(object? value, Type targetType, object parameter, CultureInfo culture) => value is not bool flag || !flag
																										   ? Boxes.False
																										   : Boxes.True;

	[DoesNotReturn]
	public object? ConvertBack(object? value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
