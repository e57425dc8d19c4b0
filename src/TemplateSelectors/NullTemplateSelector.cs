/*
 * Uses NullTemplate for null items and falls back to the base selector's DefaultTemplate for
 * everything else.
 */
using System.Windows;

namespace valmebex.TemplateSelectors
{
    public sealed class NullTemplateSelector : DefaultDataTemplateSelector
    {
        public DataTemplate NullTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return item == null ? NullTemplate : base.SelectTemplate(item, container);
        }
    }
}
