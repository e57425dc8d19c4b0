/*
 * Adds an attached command to a ListBox that runs when Space is pressed and receives the box's
 * SelectedItems. Setting the command subscribes the KeyDown handler, and setting it back to null
 * unsubscribes it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace valmebex.Extensions;

public static class ListBoxExtensions
{
	public static readonly DependencyProperty ToggleSelectionCommandProperty =
		DependencyProperty.RegisterAttached(nameof(ToggleSelectionCommandProperty).RemoveTail(@"Property"),
											typeof(ICommand),
											typeof(ListBoxExtensions),
											new PropertyMetadata(default(ICommand),
																 (d, e) => onToggleSelectionCommandChanged((ListBox)d,
																	  (ICommand?)e.OldValue,
																	  (ICommand?)e.NewValue)));

	[MustUseReturnValue]
	public static ICommand? GetToggleSelectionCommand(ListBox d) => d.GetValue<ICommand?>(ToggleSelectionCommandProperty);

	public static void SetToggleSelectionCommand(ListBox d, ICommand? value)
	{
		d.SetValue(ToggleSelectionCommandProperty, value);
	}

	private static void onToggleSelectionCommandChanged(ListBox listBox, ICommand? oldValue, ICommand? newValue)
	{
		if (newValue is null)
		{
			listBox.KeyDown -= listBoxKeyDown;

			return;
		}

		// Replacing one command with another keeps the existing subscription and does not add a
		// second one. This works because the handler reads the current command on every key press.
		if (oldValue is not null)
		{
			return;
		}

		listBox.KeyDown += listBoxKeyDown;
	}

	private static void listBoxKeyDown(object sender, KeyEventArgs e)
	{
		if (e.Key != Key.Space)
		{
			return;
		}

		// The cast holds because the handler is only attached to ListBox instances. CanExecute is
		// not checked before Execute.
		var listBox = (ListBox)sender;

		GetToggleSelectionCommand(listBox)?.Execute(listBox.SelectedItems);
	}
}
