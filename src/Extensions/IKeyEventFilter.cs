/*
 * Contract for a predicate telling whether a key event matches; callers must use its result.
 */
using System.Windows.Input;
using JetBrains.Annotations;

namespace valmebex.Extensions
{
    public interface IKeyEventFilter
    {
        [MustUseReturnValue]
        bool IsMatch([NotNull] KeyEventArgs e);
    }
}
