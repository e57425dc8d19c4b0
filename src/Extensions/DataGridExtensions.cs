/*
 * Adds DataGrid behaviour: a ToggleSelectionCommand run with the grid's selected items when Space
 * is pressed, an object slot for vertical scroll bar content, and a GetCell helper that finds a
 * cell's container by row and column index. The command property's callback adds or removes a
 * single KeyDown handler, and that handler looks up the current command on each key press.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using JetBrains.Annotations;

namespace valmebex.Extensions
{
    public static class DataGridExtensions
    {
        /// <summary>
        /// The callback casts the target to DataGrid, so setting this property on any other element
        /// throws an InvalidCastException.
        /// </summary>
        public static readonly DependencyProperty ToggleSelectionCommandProperty = DependencyProperty.RegisterAttached(
            "ToggleSelectionCommand",
            typeof(ICommand),
            typeof(DataGridExtensions),
            new PropertyMetadata(Boxes.Null, (d, e) => onToggleSelectionCommandChanged((DataGrid)d, (ICommand)e.OldValue, (ICommand)e.NewValue)));

        /// <summary>
        /// Contents of a <see cref="DataGrid"/>'s vertical scroll bar.
        /// </summary>
        public static readonly DependencyProperty VerticalScrollBarContentProperty = DependencyProperty.RegisterAttached(
            "VerticalScrollBarContent",
            typeof(object),
            typeof(DataGridExtensions),
            new FrameworkPropertyMetadata(Boxes.Null));

        
        [MustUseReturnValue]
        public static ICommand GetToggleSelectionCommand(DataGrid d)
        {
            return d.GetValue<ICommand>(ToggleSelectionCommandProperty);
        }

        public static void SetToggleSelectionCommand(DataGrid d, ICommand value)
        {
            d.SetValue(ToggleSelectionCommandProperty, value);
        }

        private static void onToggleSelectionCommandChanged(DataGrid dataGrid, ICommand oldValue, ICommand newValue)
        {
            if ( newValue == null )
            {
                dataGrid.KeyDown -= dataGridKeyDown;
            }
            else if ( oldValue == null )
            {
                // Only the first non-null command subscribes; switching between two commands
                // reuses the handler already attached.
                dataGrid.KeyDown += dataGridKeyDown;
            }
        }

        private static void dataGridKeyDown(object sender, KeyEventArgs e)
        {
            // Other keys are ignored, and the event is never marked handled, not even for Space,
            // so other handlers still see it.
            if ( e.Key != Key.Space )
            {
                return;
            }
            DataGrid             dataGrid             = (DataGrid)sender;
            ICommand command = GetToggleSelectionCommand(dataGrid);
	        // The command receives SelectedItems as its parameter and runs without a CanExecute
	        // check.
	        command?.Execute(dataGrid.SelectedItems);
        }

        [MustUseReturnValue]
        public static object GetVerticalScrollBarContent(DataGrid d)
        {
            return d.GetValue(VerticalScrollBarContentProperty);
        }

        public static void SetVerticalScrollBarContent(this DataGrid d, object value)
        {
            d.SetValue(VerticalScrollBarContentProperty, value);
        }

        /// <see href="http://stackoverflow.com/questions/438988/can-you-programmatically-access-the-cell-value-of-a-wpf-datagrid">Stackoverflow</see>
        [MustUseReturnValue]
        public static DataGridCell GetCell(this DataGrid grid, DataGridRow row, int column)
        {
            DataGridCellsPresenter presenter = row.GetVisualChild<DataGridCellsPresenter>();
            // If the row has no cells presenter in its visual tree, the grid scrolls the row's
            // item and the requested column into view and searches once more. Null is returned if
            // the presenter is still absent.
            if ( presenter == null )
            {
                //in this case to get rid of error we (probably) need to fully scroll horizontally (if row is not visible)
                //and then update layout of row
                grid.ScrollIntoView(row.Item, grid.Columns[column]);

                presenter = row.GetVisualChild<DataGridCellsPresenter>();
                if ( presenter == null )
                {
                    return null;
                }
            }

            // ContainerFromIndex yields null when the cell's container has not been generated, and
            // the cast passes that null through.
            return (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
        }
    }
}
