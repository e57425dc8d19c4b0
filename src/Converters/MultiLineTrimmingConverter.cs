/*
 * One-way string converter that caps text at MaxLineCount lines and ends a cut text with
 * TrimmingIndicator. Null, empty or non-string input yields null, and ConvertBack is unsupported.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;
using JetBrains.Annotations;

namespace valmebex.Converters
{
    [ValueConversion(typeof(string), typeof(string))]
    public class MultiLineTrimmingConverter : IValueConverter
    {
        #region Fields

        /// <summary>
        /// Splitting on both characters leaves an empty entry between the two halves of a "\r\n"
        /// pair, and RemoveEmptyEntries drops that entry.
        /// </summary>
        private static readonly char[] newLineChars = { '\r', '\n' };

        private int maxLineCount = 6;

        #endregion Fields

        #region Properties

        public int MaxLineCount
        {
            get => maxLineCount;
            set
            {
                // Only counts of 1 or more are accepted. With 0, the split count would be 1, any
                // text would count as too long, and the index lines.Length - 2 would be -1.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), "Must be greater then 0.");
                }

                maxLineCount = value;
            }
        }

        public string TrimmingIndicator { [UsedImplicitly] get; set; } = " [...]";

        #endregion Properties

        #region Implementation of IValueConverter

        [MustUseReturnValue]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value as string);
        }

        [System.Diagnostics.CodeAnalysis.DoesNotReturn]
        public object ConvertBack([CanBeNull] object value, [CanBeNull] Type targetType, [CanBeNull] object parameter, [CanBeNull] CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion Implementation of IValueConverter

        [MustUseReturnValue]
        [CanBeNull]
        protected string Convert([CanBeNull] string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // Splitting into at most MaxLineCount + 1 pieces leaves everything past the limit in
            // the last piece, so a length above MaxLineCount means the text must be cut.
            var lines = value.Split(newLineChars, MaxLineCount + 1, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length <= MaxLineCount)
            {
                // Returned as is, so the original line breaks and blank lines survive only in text
                // that is not cut.
                return value;
            }

            var result = new StringBuilder();
            // Example with MaxLineCount 2 and "a\nb\nc\nd": the pieces are "a", "b" and "c\nd".
            // "a" is written with a line break, then "b" and the indicator follow, giving "a" and
            // "b [...]" on two lines.
            for (var i = 0; i < lines.Length - 2; i++)
            {
                result.AppendLine(lines[i]);
            }

            result.Append(lines[lines.Length - 2]);
            result.Append(TrimmingIndicator);
            return result.ToString();
        }
    }
}
