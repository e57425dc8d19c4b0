/*
 * Adds an attached DoubleClickCommand that runs an ICommand, with an optional attached parameter,
 * when a Control is double-clicked. It also adds helpers that fetch named parts from a control's
 * template. The change callback keeps one MouseDoubleClick subscription while a command is set.
 * The handler reads the command and the parameter only when the click happens, so both can change
 * freely afterwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JetBrains.Annotations;

namespace valmebex.Extensions
{
    public static class ControlExtensions
    {
        public static readonly DependencyProperty DoubleClickCommandProperty = DependencyProperty.RegisterAttached(
            "DoubleClickCommand",
            typeof(ICommand),
            typeof(ControlExtensions),
            new PropertyMetadata(Boxes.Null, onDoubleClickCommandChanged));

        public static readonly DependencyProperty DoubleClickCommandParameterProperty = DependencyProperty.RegisterAttached(
            "DoubleClickCommandParameter",
            typeof(object),
            typeof(ControlExtensions),
            new PropertyMetadata(Boxes.Null));

        [MustUseReturnValue]
        public static ICommand GetDoubleClickCommand(Control d)
        {
            return d.GetValue<ICommand>(DoubleClickCommandProperty);
        }

        public static void SetDoubleClickCommand(this Control d, ICommand value)
        {
            d.SetValue(DoubleClickCommandProperty, value);
        }

        private static void onDoubleClickCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback runs for any object the property is set on, so setting it on something
            // other than a Control throws here.
            if (!(d is Control control))
            {
                throw new NotSupportedException($"Trying to attach to '{d.TryToString()}', which is not a '{nameof(Control)}'");
            }

            // They tried to remove the command, so detach themselves.
            if (e.NewValue == null)
            {
                control.MouseDoubleClick -= controlMouseDoubleClick;
                return;
            }

            // Subscribing only when the old value was null means that replacing one command with
            // another keeps the existing handler instead of adding a second one.
            if (e.OldValue == null)
            {
                control.MouseDoubleClick += controlMouseDoubleClick;
            }
        }

        private static void controlMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Control control       = (Control)sender;
            ICommand doubleClickCommand = GetDoubleClickCommand(control);
            // The command runs without a CanExecute check; a null command at click time does
            // nothing.
            doubleClickCommand?.Execute(GetDoubleClickCommandParameter(control));
        }

        [MustUseReturnValue]
        public static object GetDoubleClickCommandParameter(DependencyObject d)
        {
            return d.GetValue(DoubleClickCommandParameterProperty);
        }

        public static void SetDoubleClickCommandParameter(DependencyObject d, object value)
        {
            d.SetValue(DoubleClickCommandParameterProperty, value);
        }

        /// <summary>
        /// Simply wrapper around <see cref="FrameworkTemplateExtensions.FindName{T}(FrameworkTemplate,string,FrameworkElement)"/>.
        /// </summary>
        [MustUseReturnValue]
        public static T FindTemplatePart<T>(this Control control, string partName)
            where T : UIElement
        {
            // Returns null when the part is missing or is not a T.
            return control.Template.FindName<T>(partName, control);
        }

        /// <summary>
        /// Simply wrapper around <see cref="FrameworkTemplateExtensions.ExpectPart{T}"/>.
        /// </summary>
        [MustUseReturnValue]
        public static T ExpectTemplatePart<T>(this Control control, string partName)
            where T : UIElement
        {
            // Throws InvalidOperationException instead of returning null when the part cannot be
            // found.
            return control.Template.ExpectPart<T>(partName, control);
        }
    }
}
