/*
 * Adapts two delegates to IAttachedConverter. Convert forwards the item and the container to the
 * first delegate, and Clear forwards the container to the second, with nothing added in between.
 */
using System;
using System.Windows;
using JetBrains.Annotations;

namespace valmebex.Converters
{
    public sealed class RelayAttachedConverter : IAttachedConverter
    {
        #region Constructors

        /// <summary>
        /// The delegates are stored as given and invoked on every call, so any state they capture
        /// is shared by all containers this instance serves.
        /// </summary>
        public RelayAttachedConverter([NotNull] Action<object, DependencyObject> convertAction, [NotNull] Action<DependencyObject> clearAction)
        {
            this.convertAction = convertAction;
            this.clearAction = clearAction;
        }

        #endregion Constructors

        #region Fields

        private readonly Action<object, DependencyObject> convertAction;

        private readonly Action<DependencyObject> clearAction;

        #endregion Fields

        #region Implementation of IAttachedConverter

        public void Convert(object item, DependencyObject container)
        {
            convertAction.Invoke(item, container);
        }

        public void Clear(DependencyObject container)
        {
            clearAction.Invoke(container);
        }

        #endregion Implementation of IAttachedConverter
    }
}
