/*
 * Lets commands be queried and run without a parameter; both overloads forward null as the command
 * parameter.
 */
using System.Windows.Input;
using JetBrains.Annotations;

namespace valmebex.Extensions
{
    public static class CommandExtensions
    {
        [MustUseReturnValue]
        public static bool CanExecute(this ICommand source)
        {
            return source.CanExecute(null);
        }

        public static void Execute(this ICommand source)
        {
            source.Execute(null);
        }
    }
}
