/*
 * Key-value pair for declaring a lookup entry in markup. Its properties can be set until
 * ISupportInitialize.EndInit runs; after that, either setter throws InvalidOperationException.
 */
using System;
using System.ComponentModel;
using System.Windows.Markup;
using JetBrains.Annotations;

namespace valmebex.Converters
{
    public struct ResourceReference : ISupportInitialize
    {
        #region Fields

        private object key;

        private object value;

        private bool isReadOnly;

        #endregion Fields

        #region Properties

        /// <summary>
        /// ConstructorArgument lets XAML serialization map this property to the constructor's key
        /// parameter.
        /// </summary>
        [ConstructorArgument("key")]
        [CanBeNull]
        public object Key
        {
            get => key;
            set
            {
                if (isReadOnly)
                {
                    throw new InvalidOperationException("This object is read only.");
                }

                key = value;
            }
        }

        [ConstructorArgument("value")]
        [CanBeNull]
        public object Value
        {
            get => value;
            set
            {
                if (isReadOnly)
                {
                    throw new InvalidOperationException("This object is read only.");
                }

                this.value = value;
            }
        }

        #endregion Properties

        #region Constructors

        public ResourceReference([NotNull] object key, [CanBeNull] object value)
        {
            // Only the constructor rejects a null key; the Key setter and a default-constructed
            // struct still allow one.
            ArgumentNullException.ThrowIfNull(key);

            this.key = key;
            this.value = value;
            isReadOnly = false;
        }

        #endregion Constructors

        #region Implementation of ISupportInitialize

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            // Because this is a struct, the flag is set only on the instance that EndInit runs on,
            // which through the interface is the boxed copy. Other copies stay writable.
            isReadOnly = true;
        }

        #endregion Implementation of ISupportInitialize
    }
}
