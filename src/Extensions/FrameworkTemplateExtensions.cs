/*
 * Looks up named parts in a template applied to an element. FindName returns null when the name is
 * missing or the part is not a T, and ExpectPart turns that null into an InvalidOperationException
 * that names the part and the type.
 */
using System;
using System.Windows;
using JetBrains.Annotations;

namespace valmebex.Extensions
{
    public static class FrameworkTemplateExtensions
    {
        [MustUseReturnValue]
        public static T? FindName<T>(this FrameworkTemplate template, string partName, FrameworkElement element)
            where T : class
        {
            return template.FindName(partName, element) as T;
        }

        [MustUseReturnValue]
        public static T ExpectPart<T>(this FrameworkTemplate template, string partName, FrameworkElement element)
            where T : UIElement
        {
            T? part = template.FindName<T>(partName, element);
            if (part is null)
            {
                throw new InvalidOperationException($"Unable to find template part '{partName}' of type '{typeof(T)}'");
            }

            return part;
        }
    }
}
