/*
 * Selects the same DefaultTemplate for every item and container, and returns null while no default
 * is set.
 */
using System.Windows;
using System.Windows.Controls;
using JetBrains.Annotations;

namespace valmebex.TemplateSelectors
{
    public class DefaultDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DefaultTemplate { get; set; }

        [MustUseReturnValue]
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return DefaultTemplate;
        }
    }
}
