using System;
using System.Globalization;

namespace ASTRO.RadioFeatures.Utility
{
    /// <summary>
    /// Date stamps as the codeplug stores them (whole seconds since 01/01/1970 00:00:00, no time
    /// zone) and as the BL document shows them (the invariant "G" format, "MM/dd/yyyy HH:mm:ss",
    /// the form the packing logic writes).
    /// </summary>
    public static class DateTimeConvert
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);

        /// <summary>Text that is not a date throws.</summary>
        public static long Parse_String2longDateTime(string text)
        {
            DateTime value = DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
            return (long)(value - Epoch).TotalSeconds;
        }

        public static string longDateTime2String(long value)
        {
            return Epoch.AddSeconds(value).ToString("G", CultureInfo.InvariantCulture);
        }
    }
}
