/*
 * Turns a TimeSpan into readable text built from settable format strings, choosing the unit by
 * size. Seconds are used below two minutes, minutes below two hours, hours below two days and days
 * up to about two months. Months are used below a year, and years after that, followed by the
 * leftover months and days. Negative spans are described by their magnitude. The IValueConverter
 * entry passes the binding culture as the format provider, while the direct overloads pass null,
 * which means the current culture.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using JetBrains.Annotations;

namespace valmebex.Converters
{
    [ValueConversion(typeof(TimeSpan), typeof(string))]
    public class RemainingTimeTextConverter : IValueConverter
    {
        #region Constants

        public const double SecondsPerMinute = 60;

        public const double MinutesPerHour = 60;

        public const double HoursPerDay = 24;

        public const double DaysPerYear = 365;

        /// <summary>
        /// 365 / 12, the mean month length when a year counts as 365 days.
        /// </summary>
        public const double AverageDaysPerMonth = 30.4166666666666666666666666667;

        #endregion Constants

        #region Properties

        [CanBeNull]
        public string LessThanOneSecond { [UsedImplicitly] get; set; }

        [CanBeNull]
        public string XSecond { [UsedImplicitly] get; set; }

        /// <summary>
        /// The plural formats receive the number as argument {0}. Most of these numbers are
        /// doubles, so the format string decides the rounding, for example of 90.4 seconds.
        /// </summary>
        [CanBeNull]
        public string XSeconds { [UsedImplicitly] get; set; }

        [CanBeNull]
        public string XMinute { [UsedImplicitly] get; set; }

        [CanBeNull]
        public string XMinutes { [UsedImplicitly] get; set; }

        [CanBeNull]
        public string XHour { [UsedImplicitly] get; set; }

        [CanBeNull]
        public string XHours { [UsedImplicitly] get; set; }

        [CanBeNull]
        public string XDay { [UsedImplicitly] get; set; }

        [CanBeNull]
        public string XDays { [UsedImplicitly] get; set; }

        [CanBeNull]
        public string XMonth { [UsedImplicitly] get; set; }

        [CanBeNull]
        public string XMonths { [UsedImplicitly] get; set; }

        [CanBeNull]
        public string XYear { [UsedImplicitly] get; set; }

        [CanBeNull]
        public string XYears { [UsedImplicitly] get; set; }

        /// <summary>
        /// Receives the month text as {0} and the day text as {1}, both already formatted by
        /// GetMonthString.
        /// </summary>
        [CanBeNull]
        public string XMonthsAndXDays { [UsedImplicitly] get; set; }

        #endregion Properties

        #region Implementation of IValueConverter

        [MustUseReturnValue]
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TimeSpan time)
            {
                return Convert(time, culture);
            }

            return Binding.DoNothing;
        }

        [NotNull]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion Implementation of IValueConverter

        [MustUseReturnValue]
        public string Convert(TimeSpan timespan)
        {
            return Convert(timespan, null);
        }

        [MustUseReturnValue]
        public string Convert(TimeSpan timespan, IFormatProvider formatProvider)
        {
            if (timespan == TimeSpan.Zero)
            {
                // Zero is reported through XSeconds with the number 0, not through
                // LessThanOneSecond.
                return string.Format(formatProvider, XSeconds, 0);
            }

            if (timespan < TimeSpan.Zero)
            {
                // Negating TimeSpan.MinValue would overflow, so it is mapped to MaxValue instead.
                timespan = timespan == TimeSpan.MinValue ? TimeSpan.MaxValue : timespan.Negate();
            }

            var totalSeconds = timespan.TotalSeconds;
            if (totalSeconds < 1)
            {
                return LessThanOneSecond;
            }

            // Between one and 1.5 seconds, the singular text is used without a number. From 1.5
            // on, the plural text gets the fractional count.
            if (totalSeconds < 1.5)
            {
                return XSecond;
            }

            // Each switch to the next unit happens at twice that unit, so 100 seconds stays in
            // seconds and 90 minutes stays in minutes.
            if (totalSeconds < SecondsPerMinute * 2)
            {
                return string.Format(formatProvider, XSeconds, totalSeconds);
            }

            var totalMinutes = timespan.TotalMinutes;
            if (totalMinutes < MinutesPerHour * 2)
            {
                return string.Format(formatProvider, XMinutes, totalMinutes);
            }

            var totalHours = timespan.TotalHours;
            if (totalHours < HoursPerDay * 2)
            {
                return string.Format(formatProvider, XHours, totalHours);
            }

            var totalDays = timespan.TotalDays;
            // Up to about 60.83 days counts as days; unlike the other bounds, this one is
            // inclusive.
            if (totalDays <= AverageDaysPerMonth * 2)
            {
                return string.Format(formatProvider, XDays, totalDays);
            }

            if (totalDays < DaysPerYear)
            {
                return GetMonthString(totalDays, formatProvider);
            }

            // Example: 400 days gives 1 year and 35 leftover days. GetMonthString turns those days
            // into one month plus about 4.58 days, and the result is joined after XYear with a
            // comma.
            var years = (int)(totalDays / DaysPerYear);
            var days = totalDays % DaysPerYear;
            // With less than one leftover day, only the years are shown; for example, 730.5 days
            // gives XYears with 2.
            if (days < 1)
            {
                return years == 1 ? XYear : string.Format(formatProvider, XYears, years);
            }

            return years == 1
                ? $"{XYear}, {GetMonthString(days, formatProvider)}"
                : $"{string.Format(formatProvider, XYears, years)}, {GetMonthString(days, formatProvider)}";
        }

        [CanBeNull]
        protected string GetMonthString(double days)
        {
            return GetMonthString(days, null);
        }

        [CanBeNull]
        protected string GetMonthString(double days, IFormatProvider formatProvider)
        {
            // Example: 100 days gives 3 months and 8.75 remaining days, formatted through
            // XMonthsAndXDays with XMonths for 3 and XDays for 8.75. Under one month, only the day
            // text is returned; for example, 370 days leaves 5 days after the year.
            var month = (int)(days / AverageDaysPerMonth);
            var remainingDays = days % AverageDaysPerMonth;
            if (month == 0)
            {
                return remainingDays < 1.5 ? XDay : string.Format(formatProvider, XDays, remainingDays);
            }

            var monthText = month == 1 ? XMonth : string.Format(formatProvider, XMonths, month);
            return remainingDays < 1
                ? monthText
                : string.Format(formatProvider, XMonthsAndXDays, monthText, remainingDays < 1.5 ? XDay : string.Format(formatProvider, XDays, remainingDays));
        }
    }
}
