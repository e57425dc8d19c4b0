/*
 * Maps a bound bool to Visible or Collapsed, and Parameter.Invert swaps the two. A static overload
 * gives the plain mapping for use from code.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using valmebex.Extensions;

namespace valmebex.Converters;

[ValueConversion(typeof(bool), typeof(Visibility), ParameterType = typeof(Parameter))]
public sealed class BoolToVisibilityConverter : IValueConverter
{
	[MustUseReturnValue]
	public object Convert(object? value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value is not bool v)
		{
			return Boxes.VisibilityCollapsed;
		}

		// The boxed parameter is compared with Equals, so only the enum value Parameter.Invert
		// inverts. A plain string "Invert" from XAML does not match. Anything that is not a bool,
		// including null, collapses in either mode.
		if (Equals(parameter, Parameter.Invert))
		{
			return !v
					   ? Boxes.VisibilityVisible
					   : Boxes.VisibilityCollapsed;
		}

		return !v
				   ? Boxes.VisibilityCollapsed
				   : Boxes.VisibilityVisible;
	}

	[DoesNotReturn]
	public object? ConvertBack(object? value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();

	/// <summary>
	/// Gives the same mapping as Convert without a parameter, but returns the unboxed enum.
	/// </summary>
	[MustUseReturnValue]
	public static Visibility Convert(bool value) => value
														? Visibility.Visible
														: Visibility.Collapsed;
}
