/*
 * Combines a multi-binding's values into one boxed bool. The result is false as soon as any value
 * equals false, and true otherwise. Converting back throws NotSupportedException.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using valmebex.Extensions;

namespace valmebex.Converters;

[ValueConversion(typeof(bool), typeof(bool))]
public sealed class AndConverter : IMultiValueConverter
{
	/// <summary>
	/// Only entries equal to false count, so an empty array, or entries that are null or
	/// DependencyProperty.UnsetValue, give true.
	/// </summary>
	[MustUseReturnValue]
	public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) =>
		Boxes.Box(!values.Contains(false));

	[DoesNotReturn]
	public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
