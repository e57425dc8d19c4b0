/*
 * Picks one of two configurable objects for a bool: TrueValue for true and FalseValue for false.
 * Either may be left null.
 */
using System.Globalization;
using System.Windows.Data;

namespace valmebex.Converters;

[ValueConversion(typeof(bool), typeof(object))]
public sealed class BooleanConverter : ValueConverter<bool>
{
	public object? TrueValue { get; set; }
	public object? FalseValue { get; set; }

	[MustUseReturnValue]
	public override object? Convert(bool value, Type targetType, object parameter, CultureInfo culture)
		=> value ? TrueValue
				 : FalseValue;
}
