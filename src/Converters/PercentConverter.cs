/*
 * Maps a fraction onto the span from Minimum to Maximum and clamps the result to that span.
 * Non-double input leaves the target unchanged, and converting back is unsupported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace valmebex.Converters
{
    [ValueConversion(typeof(double), typeof(double))]
    public sealed class PercentConverter : IValueConverter
    {
        #region Fields

        private double minimum;

        private double maximum;

        /// <summary>
        /// Cached Maximum minus Minimum, recomputed by each setter so that Convert never uses a
        /// stale span.
        /// </summary>
        private double range;

        #endregion Fields

        #region Properties

        public double Minimum
        {
            get => minimum;
            set
            {
                minimum = value;
                updateRange();
            }
        }

        public double Maximum
        {
            get => maximum;
            set
            {
                maximum = value;
                updateRange();
            }
        }

        #endregion Properties

        #region Methods

        private void updateRange()
        {
            range = maximum - minimum;
        }

        #endregion Methods

        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed double passes this check; an int or a string is not converted and
            // yields Binding.DoNothing.
            if (value is not double input)
            {
                return Binding.DoNothing;
            }

            // Example: Minimum 10, Maximum 20 and input 0.25 give 12.5, while input 1.5 gives 25,
            // which is clamped to 20. If Minimum exceeds Maximum, the outer Math.Min always
            // returns Maximum.
            return Math.Min(maximum, Math.Max(minimum, minimum + (range * input)));
        }

        [System.Diagnostics.CodeAnalysis.DoesNotReturn]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion Implementation of IValueConverter
    }
}
