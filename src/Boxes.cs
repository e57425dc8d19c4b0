/*
 * Holds shared pre-boxed objects for common values, so that setting dependency properties with
 * bools, nullable bools or Visibility reuses one boxed instance per value instead of allocating a
 * new box each time. The Box overloads pick the matching shared instance, and the fields can also
 * be passed directly, for example as property metadata defaults.
 */
using System;
using JetBrains.Annotations;

namespace valmebex
{
    public static class Boxes
    {
        public static readonly object Null                  = null;
        public static readonly object True                  = true;
        public static readonly object False                 = false;
        public static readonly object StringEmpty           = string.Empty;
        public static readonly object IntZero               = 0;
        public static readonly object DoubleZero            = 0.0;
        public static readonly object DoubleOne             = 1.0;
        public static readonly object DateTimeMinValue      = DateTime.MinValue;
        public static readonly object DateTimeMaxValue      = DateTime.MaxValue;
        public static readonly object VisibilityCollapsed   = System.Windows.Visibility.Collapsed;
        public static readonly object VisibilityVisible     = System.Windows.Visibility.Visible;
        public static readonly object VisibilityHidden      = System.Windows.Visibility.Hidden;

        [MustUseReturnValue]
        public static object Box(bool value)
        {
            // Both branches return the same two objects on every call, so results can be compared
            // by reference.
            return value ? True : False;
        }

        [MustUseReturnValue]
        public static object Box(bool? value)
        {
            // A nullable without a value maps to a null object rather than to a boxed empty
            // nullable.
            return value.HasValue ? Box(value.Value) : Null;
        }

        [MustUseReturnValue]
        public static object Box(System.Windows.Visibility value)
        {
            // Only the three defined Visibility members map to shared boxes; any other number cast
            // to the enum throws.
            return value switch
            {
                System.Windows.Visibility.Visible   => VisibilityVisible,
                System.Windows.Visibility.Hidden    => VisibilityHidden,
                System.Windows.Visibility.Collapsed => VisibilityCollapsed,
                _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
            };
        }
    }
}
