/*
 * Contract for applying an item to a container object and later clearing that container again.
 */
using System.Windows;

namespace valmebex.Converters
{
    public interface IAttachedConverter
    {
        void Convert(object item, DependencyObject container);

        void Clear(DependencyObject container);
    }
}
