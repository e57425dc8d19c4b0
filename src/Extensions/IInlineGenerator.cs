/*
 * Contract for types that fill a supplied InlineCollection with inline elements.
 */
using System.Windows.Documents;

namespace valmebex.Extensions
{
    public interface IInlineGenerator
    {
        void GenerateInlines(InlineCollection inlines);
    }
}
