/*
 * Turns an image source into a brush that repeats the image in fixed-size tiles, with a
 * transparent margin around each copy. Values that are not images leave the target unchanged.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace valmebex.Converters;

[ValueConversion(typeof(ImageSource), typeof(Brush))]
public class ImageToTileBrushConverter : IValueConverter
{
	public double Opacity { get; set; } = 1.0;
	public Size ImageSize { get; set; } = new(16.0, 16.0);

	/// <summary>
	/// A margin around the image in percent, relative to <see cref="ImageSize" />.
	/// </summary>
	public double MarginRelative { get; set; } = 0.1;

	[MustUseReturnValue]
	public object Convert(object? value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value is not ImageSource source)
		{
			return Binding.DoNothing;
		}

		// Viewport sets each tile to ImageSize in absolute units. Viewbox is relative to the
		// image, so widening it by MarginRelative on every side shrinks the image. With 0.1 the
		// box is 1.2 wide, so the image fills about 83% of a 16×16 tile: about 13.3 units, with
		// about 1.33 on each side.
		return new ImageBrush(source)
		{
			Opacity      = Opacity,
			Viewport     = new Rect(0.0, 0.0, ImageSize.Width, ImageSize.Height),
			ViewportUnits = BrushMappingMode.Absolute,
			Viewbox      = new Rect(-MarginRelative, -MarginRelative, 1.0 + 2.0 * MarginRelative, 1.0 + 2.0 * MarginRelative),
			TileMode     = TileMode.Tile
		};
	}

	[DoesNotReturn]
	public object? ConvertBack(object? value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
