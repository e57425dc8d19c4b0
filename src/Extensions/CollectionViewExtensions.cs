/*
 * Cancels a pending add and then a pending edit on views that support editing, and returns the
 * same view so calls can be chained.
 */
using System.ComponentModel;

namespace valmebex.Extensions
{
    public static class CollectionViewExtensions
    {
        public static ICollectionView CancelEditOrNew(this ICollectionView collectionView)
        {
            // Based on http://social.msdn.microsoft.com/Forums/en-US/969470f5-0b32-478e-b8e2-93b216ac6897/problem-to-delete-newitemplaceholder-item-on-null-sourced-datagrid?forum=wpf 
            if (collectionView is IEditableCollectionView editable)
            {
                if (editable.IsAddingNew)
                {
                    editable.CancelNew();
                }

                if (editable.IsEditingItem)
                {
                    editable.CancelEdit();
                }
            }

            // Views that do not implement IEditableCollectionView come back untouched.
            return collectionView;
        }
    }
}
