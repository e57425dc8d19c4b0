/*
 * Tests whether the bound value's runtime type is exactly the Type given as the parameter, for
 * example through x:Type. Subclasses and interfaces do not match, a string parameter never
 * matches, and a null value matches only a null parameter.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;

namespace valmebex.Converters;

[ValueConversion(typeof(int), typeof(bool))]
public class IsTypeConverter : IValueConverter
{
	public object Convert(object? value, Type targetType, object parameter, CultureInfo culture) => value is { } actual
																										 ? Boxes.Box(actual.GetType()
																													   .Equals(parameter))
																										 : Boxes.Box(parameter is null);

	[DoesNotReturn]
	public object? ConvertBack(object? value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
