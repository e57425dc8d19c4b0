/*
 * Adds two attached properties to a RichTextBox. InlineGenerator fills the document's first
 * paragraph through an IInlineGenerator. BindableDocument lets a binding supply Document, which is
 * a plain property rather than a dependency property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace valmebex.Extensions;

public static class RichTextBoxExtensions
{
	public static readonly DependencyProperty InlineGeneratorProperty =
		DependencyProperty.RegisterAttached(nameof(InlineGeneratorProperty).RemoveTail(@"Property"),
											typeof(IInlineGenerator),
											typeof(RichTextBoxExtensions),
											new FrameworkPropertyMetadata(default(IInlineGenerator?),
																		  (d, e) => onInlineGeneratorChanged((RichTextBox)d, (IInlineGenerator?)e.NewValue)));

	[MustUseReturnValue]
	public static IInlineGenerator? GetInlineGenerator(this RichTextBox d) => d.GetValue<IInlineGenerator?>(InlineGeneratorProperty);

	public static void SetInlineGenerator(this RichTextBox d, IInlineGenerator? value)
	{
		d.SetValue(InlineGeneratorProperty, value);
	}

	private static void onInlineGeneratorChanged(RichTextBox richTextBox, IInlineGenerator? newValue)
	{
		// Setting the generator to null empties the first paragraph's inlines. A new generator is
		// asked once to write into them and is not run again if the document is replaced later.
		if (newValue is null)
		{
			getInlinesFrom(richTextBox)
		   .Clear();

			return;
		}

		newValue.GenerateInlines(getInlinesFrom(richTextBox));
	}

	[MustUseReturnValue]
	private static InlineCollection getInlinesFrom(RichTextBox richTextBox)
	{
		// The first block must be a Paragraph. A document that is empty or starts with a List,
		// Section or Table throws InvalidOperationException.
		var document = richTextBox.Document;
		var paragraph = document.Blocks.FirstBlock as Paragraph;

		if (paragraph is null)
		{
			throw new InvalidOperationException($"Missing '{nameof(BlockCollection.FirstBlock)}' on '{document}'.");
		}

		return paragraph.Inlines;
	}

	public static readonly DependencyProperty BindableDocumentProperty =
		DependencyProperty.RegisterAttached(nameof(BindableDocumentProperty).RemoveTail(@"Property"),
											typeof(FlowDocument),
											typeof(RichTextBoxExtensions),
											new PropertyMetadata(default(FlowDocument?), onBindableDocumentChanged));

	[MustUseReturnValue]
	public static FlowDocument? GetBindableDocument(this RichTextBox d) => d.GetValue<FlowDocument?>(BindableDocumentProperty);

	public static void SetBindableDocument(this RichTextBox d, FlowDocument? value)
	{
		d.SetValue(BindableDocumentProperty, value);
	}

	private static void onBindableDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		if (d is RichTextBox richTextBox)
		{
			// Only the new value is copied into Document. Edits in the box change that same
			// FlowDocument object, but the attached property is not updated when Document is set
			// by other means.
			richTextBox.Document = (FlowDocument?)e.NewValue;
		}
	}
}
