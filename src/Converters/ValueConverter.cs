/*
 * Two abstract bases that type-check a binding value before passing it to a typed Convert. The
 * one-parameter base converts only forward, and its ConvertBack throws unless overridden. The
 * two-parameter base also checks the back value against TTarget and has its own fallback for each
 * direction. A value that fails the check yields the fallback, which defaults to
 * Binding.DoNothing.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using JetBrains.Annotations;

namespace valmebex.Converters
{
    [ValueConversion(typeof(object), typeof(object))]
    public abstract class ValueConverter<TSource> : IValueConverter
    {
        #region Properties

        [NotNull]
        public object FallbackValue { get; set; } = Binding.DoNothing;

        #endregion Properties

        #region Implementation of IValueConverter

        [MustUseReturnValue]
        [returns: System.Diagnostics.CodeAnalysis.MaybeNull]
        public abstract object Convert(TSource value, Type targetType, object parameter, CultureInfo culture);

        [MustUseReturnValue]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value fails this pattern even for a reference or nullable TSource, so null
            // always takes the fallback path.
            if (value is TSource t)
            {
                return Convert(t, targetType, parameter, culture);
            }

            // If FallbackValue was set to null, the unmatched input passes through unchanged
            // instead.
            return FallbackValue ?? value;
        }

        [MustUseReturnValue]
        [System.Diagnostics.CodeAnalysis.DoesNotReturn]
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion Implementation of IValueConverter
    }

    [ValueConversion(typeof(object), typeof(object))]
    public abstract class ValueConverter<TSource, TTarget> : IValueConverter
    {
        #region Properties

        /// <summary>
        /// Binding.DoNothing makes the binding keep the target's current value when the source
        /// value does not fit.
        /// </summary>
        [NotNull]
        public object ConvertFallbackValue { get; set; } = Binding.DoNothing;

        [NotNull]
        public object ConvertBackFallbackValue { get; set; } = Binding.DoNothing;

        #endregion Properties

        #region Implementation of IValueConverter

        [MustUseReturnValue]
        [returns: System.Diagnostics.CodeAnalysis.MaybeNull]
        public abstract object Convert(TSource value, Type targetType, object parameter, CultureInfo culture);

        [MustUseReturnValue]
        [returns: System.Diagnostics.CodeAnalysis.MaybeNull]
        public abstract object ConvertBack(TTarget value, Type targetType, object parameter, CultureInfo culture);

        [MustUseReturnValue]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TSource t)
            {
                return Convert(t, targetType, parameter, culture);
            }

            return ConvertFallbackValue ?? value;
        }

        [MustUseReturnValue]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The same check applies to the target side: a value that is not a TTarget, null
            // included, returns ConvertBackFallbackValue, or the value itself when that fallback
            // is null.
            if (value is TTarget t)
            {
                return ConvertBack(t, targetType, parameter, culture);
            }

            return ConvertBackFallbackValue ?? value;
        }

        #endregion Implementation of IValueConverter
    }
}
