/*
 * Runs a value through a list of converters in order, with each output feeding the next. As a
 * multi-value converter it first merges the inputs with MultiConverter and then sends that result
 * down the same list. Both ConvertBack methods throw.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace valmebex.Converters;

[ContentProperty(nameof(Converters))]
public sealed class ConverterChain : IValueConverter, IMultiValueConverter
{
	public IMultiValueConverter? MultiConverter { get; set; }

	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		// Every step gets the same targetType and parameter. An empty list returns the value
		// unchanged, and [a, b] yields b(a(value)).
		foreach (var converter in Converters)
		{
			value = converter.Convert(value,
									  targetType,
									  parameter,
									  culture);
		}

		return value;
	}

	public object Convert(object?[] values, Type targetType, object parameter, CultureInfo culture)
	{
		// Without a MultiConverter the inputs cannot be merged, so the target keeps its current
		// value.
		if (MultiConverter is null)
		{
			return Binding.DoNothing;
		}

		var result = MultiConverter.Convert(values, targetType, parameter, culture);

		return Convert(result, targetType, parameter, culture);
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();

	public object[] ConvertBack(object? value, Type[] targetTypes, object parameter, CultureInfo culture) =>
		throw new NotSupportedException();

	public List<IValueConverter> Converters { get; } = [ ];
}
