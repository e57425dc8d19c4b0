/*
 * Defines an attached Background brush for DataGrid columns, with a default of null. It is
 * registered with no change callback, so this class only stores the brush. Nothing here applies it
 * to cells, and it has effect only where something reads it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using JetBrains.Annotations;

namespace valmebex.Extensions
{
    public static class DataGridColumnExtensions
    {
        /// <summary>
        /// Background of the column.
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty =
            DependencyProperty.RegisterAttached("Background", typeof(Brush), typeof(DataGridColumnExtensions), new PropertyMetadata(Boxes.Null));


        [MustUseReturnValue]
        public static Brush GetBackground(DataGridColumn d)
        {
            return d.GetValue<Brush>(BackgroundProperty);
        }

        public static void SetBackground(this DataGridColumn d, Brush value)
        {
            d.SetValue(BackgroundProperty, value);
        }
    }
}
