/*
 * Declares three attached properties that any DependencyObject can carry: a content template, a
 * template selector and a content string format. They have no change callbacks or metadata flags,
 * so setting one does nothing by itself. A value takes effect only where a style, template or code
 * reads it through the getters, for example a tooltip style binding them to its own
 * ContentTemplate, ContentTemplateSelector and ContentStringFormat.
 */
using System.Windows;
using System.Windows.Controls;

namespace valmebex.Extensions;

public static class ToolTipExtensions
{
	public static readonly DependencyProperty ContentTemplateProperty =
		DependencyProperty.RegisterAttached(nameof(ContentTemplateProperty).RemoveTail(@"Property"),
											typeof(DataTemplate),
											typeof(ToolTipExtensions),
											new FrameworkPropertyMetadata(default(DataTemplate)));

	/// <summary>
	/// Returns null where the property was never set, because the registered default is null.
	/// </summary>
	public static DataTemplate? GetContentTemplate(DependencyObject d) => d.GetValue<DataTemplate?>(ContentTemplateProperty);

	public static void SetContentTemplate(DependencyObject d, DataTemplate? value)
	{
		d.SetValue(ContentTemplateProperty, value);
	}

	public static readonly DependencyProperty ContentTemplateSelectorProperty =
		DependencyProperty.RegisterAttached(nameof(ContentTemplateSelectorProperty).RemoveTail(@"Property"),
											typeof(DataTemplateSelector),
											typeof(ToolTipExtensions),
											new FrameworkPropertyMetadata(default(DataTemplateSelector)));

	public static DataTemplateSelector? GetContentTemplateSelector(DependencyObject d) =>
		d.GetValue<DataTemplateSelector?>(ContentTemplateSelectorProperty);

	public static void SetContentTemplateSelector(DependencyObject d, DataTemplateSelector? value)
	{
		d.SetValue(ContentTemplateSelectorProperty, value);
	}

	public static readonly DependencyProperty ContentStringFormatProperty =
		DependencyProperty.RegisterAttached(nameof(ContentStringFormatProperty).RemoveTail(@"Property"),
											typeof(string),
											typeof(ToolTipExtensions),
											new FrameworkPropertyMetadata(default(string)));

	public static string? GetContentStringFormat(DependencyObject d) => d.GetValue<string?>(ContentStringFormatProperty);

	public static void SetContentStringFormat(DependencyObject d, string? value)
	{
		d.SetValue(ContentStringFormatProperty, value);
	}
}
