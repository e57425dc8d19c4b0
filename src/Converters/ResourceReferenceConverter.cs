/*
 * One-way converter that maps a bound value to the value stored for it in Resources. An unmatched
 * value falls back to DefaultValue if one is set; otherwise it becomes the value's text when the
 * target accepts a string, or null. ContentProperty lets XAML child elements fill Resources
 * directly.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using JetBrains.Annotations;

namespace valmebex.Converters
{
    [ContentProperty(nameof(Resources))]
    public sealed class ResourceReferenceConverter : IValueConverter
    {
        #region Fields

#pragma warning disable MA0048
        /// <summary>
        /// UnsetValue marks "no default set", so an explicitly set null default can be told apart
        /// from no default.
        /// </summary>
        private object defaultValue = DependencyProperty.UnsetValue;
#pragma warning restore MA0048

        #endregion Fields

        #region Properties

        [NotNull]
        public ResourceReferenceCollection Resources { get; } = [];

        [CanBeNull]
        public object DefaultValue
        {
            get => defaultValue == DependencyProperty.UnsetValue ? null : defaultValue;
            set => defaultValue = value;
        }

        #endregion Properties

        #region Implementation of IValueConverter

        [MustUseReturnValue]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return Binding.DoNothing;
            }

            if (Resources.TryGetValue(value, out object result))
            {
                return result;
            }

            if (defaultValue == DependencyProperty.UnsetValue)
            {
                // Example: for a target of type string or object, an unmatched enum value Red
                // becomes "Red", while for a Brush target it becomes null.
                return targetType != null && targetType.IsAssignableFrom(typeof(string)) ? value.ToString() : null;
            }

            return defaultValue;
        }

        [System.Diagnostics.CodeAnalysis.DoesNotReturn]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion Implementation of IValueConverter
    }
}
