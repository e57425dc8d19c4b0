/*
 * Dictionary-backed collection that takes ResourceReference entries through IList.Add, so markup
 * can fill it, and answers lookups by key through TryGetValue. Only Count, Add, Clear and
 * TryGetValue work. Enumeration, indexing, search, insertion and copying throw
 * NotSupportedException, and so does removal except in design mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using JetBrains.Annotations;

namespace valmebex.Converters
{
    public sealed class ResourceReferenceCollection : IList
    {
        #region Fields

        private readonly Dictionary<object, object> cache = new();

        #endregion Fields

        #region Properties

        public int Count => cache.Count;

        public object SyncRoot => ((ICollection)cache).SyncRoot;

        public bool IsSynchronized => false;

        public bool IsReadOnly => false;

        public bool IsFixedSize => false;

        #endregion Properties

        #region Methods

        [ContractAnnotation("value:null=>halt")]
        public int Add(object value)
        {
            ArgumentNullException.ThrowIfNull(value);

            // Unboxing throws InvalidCastException for anything other than a boxed
            // ResourceReference. A duplicate key makes Dictionary.Add throw ArgumentException, and
            // a null key makes it throw ArgumentNullException.
            var reference = (ResourceReference)value;
            cache.Add(reference.Key, reference.Value);
            // The return value is always 0, not the entry's position, because entries are kept by
            // key and have no index.
            return 0;
        }

        public void Clear()
        {
            cache.Clear();
        }

        [MustUseReturnValue]
        public bool TryGetValue(object key, out object value)
        {
            // Keys compare with the dictionary's default equality, so a boxed int 1 and a boxed
            // double 1.0 are different keys.
            return cache.TryGetValue(key, out value);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            throw new NotSupportedException("GetEnumerator");
        }

        public bool Contains(object value)
        {
            throw new NotSupportedException("Contains");
        }

        public int IndexOf(object value)
        {
            throw new NotSupportedException("IndexOf");
        }

        public void Insert(int index, object value)
        {
            throw new NotSupportedException("Insert");
        }

        public void Remove(object value)
        {
            // Reads the default value of the design-mode property. When that value is true,
            // removal is silently ignored; otherwise it throws.
            if ((bool)DesignerProperties.IsInDesignModeProperty.DefaultMetadata.DefaultValue)
            {
                return;
            }

            throw new NotSupportedException("Remove");
        }

        public void RemoveAt(int index)
        {
            if ((bool)DesignerProperties.IsInDesignModeProperty.DefaultMetadata.DefaultValue)
            {
                return;
            }

            throw new NotSupportedException("RemoveAt");
        }

        public object this[int index]
        {
            get => throw new NotSupportedException("get_Item[int index]");
            set => throw new NotSupportedException("set_Item[int index]");
        }

        public void CopyTo(Array array, int index)
        {
            throw new NotSupportedException("CopyTo");
        }

        #endregion Methods
    }
}
