namespace ManagedCommon.Utils
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Dates as the host writes and shows them: MM/dd/yyyy.
    /// </summary>
    public static class DateTimeConverterUtil
    {
        private const string Format = "MM/dd/yyyy";

        public static string Convert(DateTime value)
        {
            return value.ToString(Format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The date the text holds, or null when it holds none in that form.
        /// </summary>
        public static DateTime? TryParse(string text)
        {
            DateTime value;
            if (DateTime.TryParseExact(text, Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
                return value;
            return null;
        }
    }
}
