/*
 * Runs an attached ICommand, with an optional attached parameter, when a key event on an input
 * element passes an attached filter whose default is KeyEventFilter.Enter. Setting the command
 * adds or removes one KeyDown handler, and that handler reads the filter, the command and the
 * parameter anew on every key press.
 */
using System.Windows;
using System.Windows.Input;
using JetBrains.Annotations;

namespace valmebex.Extensions
{
    public static class InputElementExtensions
    {
        /// <summary>
        /// The callback casts the target to IInputElement, so attaching to an element that does not
        /// implement it throws.
        /// </summary>
        public static readonly DependencyProperty KeyDownCommandProperty = DependencyProperty.RegisterAttached(
            "KeyDownCommand", 
            typeof(ICommand), 
            typeof(InputElementExtensions), 
            new PropertyMetadata(Boxes.Null, (d,e) => onKeyDownCommandChanged((IInputElement)d, (ICommand)e.OldValue, (ICommand)e.NewValue)));

        public static readonly DependencyProperty KeyDownCommandParameterProperty = DependencyProperty.RegisterAttached(
            "KeyDownCommandParameter",
            typeof(object),
            typeof(InputElementExtensions),
            new PropertyMetadata(Boxes.Null));
        
        public static readonly DependencyProperty KeyDownCommandFilterProperty = DependencyProperty.RegisterAttached(
            "KeyDownCommandFilter",
            typeof(IKeyEventFilter),
            typeof(InputElementExtensions),
            new PropertyMetadata(KeyEventFilter.Enter));

        [MustUseReturnValue]
        public static ICommand GetKeyDownCommand(IInputElement d)
        {
            // The getters and setters cast to DependencyObject, so an IInputElement that is not
            // one throws an InvalidCastException.
            return ((DependencyObject)d).GetValue<ICommand>(KeyDownCommandProperty);
        }

        public static void SetKeyDownCommand(IInputElement d, ICommand value)
        {
            ((DependencyObject)d).SetValue(KeyDownCommandProperty, value);
        }

        private static void onKeyDownCommandChanged(IInputElement inputElement, ICommand oldValue, ICommand newValue)
        {
            // The handler is removed only when a command was set before, and added only on the
            // change from no command to one, so there is at most one subscription.
            if ( newValue == null )
            {
                if ( oldValue != null )
                {
                    inputElement.KeyDown -= inputElementOnKeyDown;
                }
            }
            else if ( oldValue == null )
            {
                inputElement.KeyDown += inputElementOnKeyDown;
            }
        }

        private static void inputElementOnKeyDown(object sender, KeyEventArgs e)
        {
            IInputElement         inputElement = (IInputElement)sender;
            IKeyEventFilter filter  = GetKeyDownCommandFilter(inputElement);
            // A null filter disables the command entirely, and keys that do not match leave the
            // event unhandled.
            if (filter is null || !filter.IsMatch(e))
            {
                return;
            }

            // The event is marked handled before the command checks, so a matching key is consumed
            // even if no command is set or the command cannot execute.
            e.Handled = true;

            ICommand command = GetKeyDownCommand(inputElement);
            if (command is null)
            {
                return;
            }

            object parameter = GetKeyDownCommandParameter(inputElement);
            // The same parameter value is passed to CanExecute and to Execute.
            if ( command.CanExecute(parameter) )
            {
                command.Execute(parameter);
            }
        }

        [MustUseReturnValue]
        public static object GetKeyDownCommandParameter(IInputElement d)
        {
            return ((DependencyObject)d).GetValue(KeyDownCommandParameterProperty);
        }

        public static void SetKeyDownCommandParameter(this DependencyObject d, object value)
        {
            d.SetValue(KeyDownCommandParameterProperty, value);
        }

        [MustUseReturnValue]
        public static IKeyEventFilter GetKeyDownCommandFilter(IInputElement d)
        {
            return ((DependencyObject)d).GetValue<IKeyEventFilter>(KeyDownCommandFilterProperty);
        }

        public static void SetKeyDownCommandFilter(IInputElement d, IKeyEventFilter value)
        {
            ((DependencyObject)d).SetValue(KeyDownCommandFilterProperty, value);
        }
    }
}
