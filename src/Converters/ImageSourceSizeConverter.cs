/*
 * Gives a Rect at the origin sized to an image source, so a 32×16 image yields Rect(0, 0, 32, 16).
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace valmebex.Converters;

[ValueConversion(typeof(ImageSource), typeof(Rect))]
public sealed class ImageSourceSizeConverter : ValueConverter<ImageSource>
{
	/// <summary>
	/// Each read creates a new converter instead of returning a shared one.
	/// </summary>
	public static ImageSourceSizeConverter Instance => new();

	public override object Convert(ImageSource value, Type targetType, object parameter, CultureInfo culture) =>
		new Rect(0.0, 0.0, value.Width, value.Height);
}
