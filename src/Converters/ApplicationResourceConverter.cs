/*
 * Looks up the bound value as a key in the running application's resources and returns what it
 * finds. It returns Default when the key is null or the lookup finds nothing.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using valmebex.Extensions;

namespace valmebex.Converters;

[ValueConversion(typeof(object), typeof(object))]
public sealed class ApplicationResourceConverter : IValueConverter
{
	public object? Default { get; set; }

	public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
	{
		// When there is no current Application, Binding.DoNothing leaves the target's existing
		// value in place instead of writing Default.
		if (!(Application.Current is { } application))
		{
			return Binding.DoNothing;
		}

		if (value is null)
		{
			return Default;
		}

		return application.TryFindResource(value)
		  ?? Default;
	}

	public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}
