/*
 * Joins the non-blank lines of a text into one line, trimming each line. The parameter string goes
 * between lines, or a single space when no usable parameter is given.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Windows.Data;
using valmebex.Extensions;

namespace valmebex.Converters;

[ValueConversion(typeof(string), typeof(string), ParameterType = typeof(string))]
public sealed class MultiLineToSingleLineConverter : IValueConverter
{
	public object? Convert(object? value, Type targetType, object parameter, CultureInfo culture)
	{
		// Null, a non-string or an empty string yields null, while text made only of blank lines
		// yields an empty string.
		if (value is not string text || text.Length == 0)
		{
			return null;
		}

		if (parameter is not string separator || separator.Length == 0)
		{
			separator = " ";
		}

		var lines = text.Split(newLineChars, StringSplitOptions.RemoveEmptyEntries);

		var builder = new StringBuilder(text.Length);

		foreach (var line in lines)
		{
			var trimmed = line.Trim();

			if (!trimmed.HasContent())
			{
				continue;
			}

			builder.Append(trimmed);
			builder.Append(separator);
		}

		// Removes the separator added after the last line: lines "  a", "" and " b " with ", "
		// build "a, b, " and return "a, b". An empty builder is shorter than a non-empty
		// separator, so nothing is removed from it.
		if (builder.Length >= separator.Length)
		{
			builder.Length -= separator.Length;
		}

		return builder.ToString();
	}

	private static readonly char[] newLineChars = { '\r', '\n' };

	[DoesNotReturn]
	public object ConvertBack(object? value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
