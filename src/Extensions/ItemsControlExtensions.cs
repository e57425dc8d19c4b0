using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using JetBrains.Annotations;

namespace valmebex.Extensions
{
    public static partial class ItemsControlExtensions
    {
        /// <summary>
        /// Scroll the <paramref name="item"/> to the center of the view.
        /// </summary>
        /// <remarks>
        /// From http://stackoverflow.com/a/2077220
        /// </remarks>
        public static void ScrollIntoViewCentered(this ItemsControl itemsControl, object? item)
        {
            // If the ItemsControl is not loaded then the panel will
            // not be initialized, and we cannot retrieve its Offset.
            if(itemsControl.IsLoaded)
            {
                tryScrollToCenterOfView(itemsControl, item);
                return;
            }

            // So instead delay the operation until the element is
            // loaded, this ensures that all containers will be initialized.
            Dispatcher dispatcher =  itemsControl.Dispatcher ?? throw new InvalidOperationException("Missing Dispatcher on ItemsControl.");
            // Loaded priority runs the scroll after layout and loading. The returned operation is
            // discarded, so callers cannot await it.
            _ = dispatcher.InvokeAsync(() => tryScrollToCenterOfView(itemsControl, item), DispatcherPriority.Loaded);
        }

        private static void tryScrollToCenterOfView(ItemsControl itemsControl, object? item)
        {
            if (itemsControl.ItemContainerGenerator.ContainerFromItem(item) is not UIElement container)
            {
                return;
            }

            // The presenter that scrolls the container, looked for between it and the ItemsControl.
            ScrollContentPresenter? presenter = container.TryFindParent<ScrollContentPresenter>(found => found.IsDescendantOf(itemsControl));
            if (presenter is null)
            {
                return;
            }

            IScrollInfo scrollInfo = presenter;
            if (presenter.CanContentScroll)
            {
                scrollInfo = presenter.Content as IScrollInfo
                             ?? (presenter.Content is ItemsPresenter itemsPresenter ? firstVisualChild(itemsPresenter) as IScrollInfo : null)
                             ?? presenter;
            }

            // The container's center relative to the scrolled content.
            Size size = container.RenderSize;
            Point center = container.TransformToAncestor((Visual)scrollInfo).Transform(new Point(size.Width / 2, size.Height / 2));
            center.X += scrollInfo.HorizontalOffset;
            center.Y += scrollInfo.VerticalOffset;

            // Stack panels scroll by items along their orientation, so there the center is an index.
            Orientation? itemOrientation = scrollInfo switch
            {
                StackPanel stackPanel => stackPanel.Orientation,
                VirtualizingStackPanel virtualizingStackPanel => virtualizingStackPanel.Orientation,
                _ => null
            };
            if (itemOrientation is { } orientation)
            {
                double itemCenter = itemsControl.ItemContainerGenerator.IndexFromContainer(container) + 0.5;
                if (orientation == Orientation.Horizontal)
                {
                    center.X = itemCenter;
                }
                else
                {
                    center.Y = itemCenter;
                }
            }

            if (scrollInfo.CanVerticallyScroll)
            {
                scrollInfo.SetVerticalOffset(centeringOffset(center.Y, scrollInfo.ViewportHeight, scrollInfo.ExtentHeight));
            }

            if (scrollInfo.CanHorizontallyScroll)
            {
                scrollInfo.SetHorizontalOffset(centeringOffset(center.X, scrollInfo.ViewportWidth, scrollInfo.ExtentWidth));
            }
        }

        [MustUseReturnValue]
        private static double centeringOffset(double center, double viewport, double extent)
        {
            // The offset is kept at most extent minus viewport and at least 0. Example with
            // viewport 200 and extent 1000: center 500 gives 400, center 50 gives 0, and center
            // 950 gives 800.
            return Math.Min(extent - viewport, Math.Max(0, center - viewport/2));
        }

        [MustUseReturnValue]
        private static DependencyObject? firstVisualChild(DependencyObject d)
        {
            // If there are no children, then it is obviously not possible to get the item
            // at index 0.
            if (d is null)
            {
                // A null element yields null instead of reaching VisualTreeHelper.
                return null;
            }
            if (VisualTreeHelper.GetChildrenCount(d) == 0)
            {
                return null;
            }
            
            // Only the child at index 0 is returned, even when there are several.
            return VisualTreeHelper.GetChild(d, childIndex: 0);
        }
    }
}
