/*
 * Keeps a PasswordBox and a bindable SecureString attached property in step in both directions.
 * Attach subscribes a handler that pushes each edit into Password, and an outside change of
 * Password writes its plain text into the box. A shared flag and a temporary unsubscription stop
 * each direction from echoing into the other.
 */
using System.Security;
using System.Windows;
using System.Windows.Controls;

namespace valmebex.Extensions;

public static class PasswordBoxExtensions
{
	public static readonly DependencyProperty PasswordProperty =
		DependencyProperty.RegisterAttached(nameof(PasswordProperty).RemoveTail(@"Property"),
											typeof(SecureString),
											typeof(PasswordBoxExtensions),
											new FrameworkPropertyMetadata(default(SecureString), onPasswordChanged));

	/// <summary>
	/// Static and shared by every PasswordBox. It is true only while passwordChanged writes into
	/// Password.
	/// </summary>
	private static bool ignorePasswordChanged;

	public static SecureString GetPassword(PasswordBox d) => d.GetValue<SecureString>(PasswordProperty);

	public static void SetPassword(this PasswordBox d, SecureString value)
	{
		d.SetValue(PasswordProperty, value);
	}

	public static readonly DependencyProperty AttachProperty =
		DependencyProperty.RegisterAttached(nameof(AttachProperty).RemoveTail(@"Property"),
											typeof(bool),
											typeof(PasswordBoxExtensions),
											new PropertyMetadata(Boxes.False, (d, e) => onAttachChanged((PasswordBox)d, (bool)e.OldValue, (bool)e.NewValue)));

	public static bool GetAttach(PasswordBox d) => d.GetValue<bool>(AttachProperty);

	public static void SetAttach(this PasswordBox d, bool value)
	{
		d.SetValueBox(AttachProperty, value);
	}

	private static void onPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		if (ignorePasswordChanged)
		{
			return;
		}

		if (d is not PasswordBox passwordBox)
		{
			return;
		}

		// The handler is detached during the write so that the box's PasswordChanged event does
		// not push the same value back. It is reattached afterwards even when Attach is false.
		passwordBox.PasswordChanged -= passwordChanged;

		var value = (SecureString?)e.NewValue;

		if (value.IsNullOrEmpty())
		{
			passwordBox.Password = string.Empty;
		}
		else
		{
			passwordBox.Password = value.ToUnsecureString();
		}

		passwordBox.PasswordChanged += passwordChanged;
	}

	private static void passwordChanged(object sender, RoutedEventArgs e)
	{
		if (sender is not PasswordBox passwordBox)
		{
			return;
		}

		try
		{
			// Raising the flag makes onPasswordChanged ignore this write, so the box's text is
			// left as typed. The finally block lowers the flag even if the write throws.
			ignorePasswordChanged = true;
			passwordBox.SetPassword(passwordBox.SecurePassword);
		}
		finally
		{
			ignorePasswordChanged = false;
		}
	}

	private static void onAttachChanged(PasswordBox passwordBox, bool oldValue, bool newValue)
	{
		if (oldValue)
		{
			passwordBox.PasswordChanged -= passwordChanged;
		}

		if (newValue)
		{
			passwordBox.PasswordChanged += passwordChanged;
		}
	}
}
