/*
 * Reports as a boxed bool whether the bound value is null. Every non-null object, including
 * DependencyProperty.UnsetValue, gives false, and converting back throws.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;

namespace valmebex.Converters;

[ValueConversion(typeof(object), typeof(bool))]
public sealed class IsNullConverter : IValueConverter
{
	[MustUseReturnValue]
	public object Convert(object? value, Type targetType, object parameter, CultureInfo culture) => Boxes.Box(value is null);

	[DoesNotReturn]
	public object? ConvertBack(object? value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
