/*
 * Formats an int with the binding culture and parses text back with the same culture.
 */
using System.Globalization;
using System.Windows.Data;

namespace valmebex.Converters;

[ValueConversion(typeof(int), typeof(string))]
public sealed class IntToStringConverter : ValueConverter<int, string>
{
	[MustUseReturnValue]
	public override object Convert(int value, Type targetType, object parameter, CultureInfo culture) => value.ToString(culture);

	[MustUseReturnValue]
	public override object? ConvertBack(string? value, Type targetType, object parameter, CultureInfo culture) =>
		int.TryParse(value, NumberStyles.Integer, culture, out var result)
			? result
			: ConvertBackFallbackValue;
}
