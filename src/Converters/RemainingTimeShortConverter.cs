/*
 * Formats a positive TimeSpan compactly, with less detail as it grows: tenths below ten seconds,
 * whole seconds below a minute, minutes and seconds below an hour, then days, hours and minutes.
 * Non-TimeSpan input yields Binding.DoNothing, and zero or negative spans yield null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using JetBrains.Annotations;

namespace valmebex.Converters
{
    // http://msdn.microsoft.com/de-de/library/system.timespan.aspx
    [ValueConversion(typeof(TimeSpan), typeof(string))]
    public sealed class RemainingTimeShortConverter : IValueConverter
    {
        #region Fields

        [NotNull]
        private static readonly TimeSpan tenSeconds = TimeSpan.FromSeconds(10);

        [NotNull]
        private static readonly TimeSpan oneMinute = TimeSpan.FromMinutes(1);

        [NotNull]
        private static readonly TimeSpan oneHour = TimeSpan.FromHours(1);

        #endregion Fields

        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is not TimeSpan span)
            {
                return Binding.DoNothing;
            }

            if (span <= TimeSpan.Zero)
            {
                return null;
            }

            // reference: <https://msdn.microsoft.com/en-us/library/system.timespan.aspx>
            if (span < tenSeconds)
            {
                // Example: 3.4 seconds gives "3.4".
                return span.ToString(@"s\.f", culture);
            }

            if (span < oneMinute)
            {
                // From ten to 59 seconds, for example 42 seconds gives "42"; no minute part is
                // shown.
                return span.ToString(@"ss", culture);
            }

            if (span < oneHour)
            {
                // Example: 5 minutes 7 seconds gives "5:07".
                return span.ToString(@"m\:ss", culture);
            }

            // Example: 2 days 3 hours 4 minutes gives "2.03:04", and 90 minutes gives "0.01:30".
            // Seconds are dropped.
            return span.ToString(@"d\.hh\:mm", culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion Implementation of IValueConverter
    }
}
