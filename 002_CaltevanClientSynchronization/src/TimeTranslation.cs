/*
 * Converts between the UTC "Z" text used in these records and DateTime values, and between
 * whole-second counts and TimeSpan values. Each nullable overload maps null to null and otherwise
 * converts exactly like its plain counterpart.
 */
using System;
using System.Globalization;

namespace Caltevan.Client.Synchronization
{
    public class TimeTranslation
    {
		public static DateTime? GetDateTime(string dateTimeString)
        {
			DateTime utc;
			// Only this exact pattern with a literal Z parses; any other string, null included,
			// yields null rather than an exception.
			if (DateTime.TryParseExact(dateTimeString, "yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'", null, DateTimeStyles.AssumeUniversal, out utc))
            {
				// Callers get local time while the text form stays UTC.
				return utc.ToLocalTime();
            }
            else
            {
                return null;
            }
        }

        public static string GetDateTimeString(DateTime dateTime)
        {
            // Local and Unspecified values are treated as local and shifted to UTC before
            // formatting.
            return dateTime.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'");
        }

        public static string GetDateTimeString(DateTime? dateTime)
        {
            if (dateTime.HasValue)
            {
                return dateTime.Value.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'");
            }
            else
            {
                return null;
            }
        }

        public static TimeSpan GetTimeSpan(long timeSpanLong)
        {
            return TimeSpan.FromSeconds(timeSpanLong);
        }

        public static TimeSpan? GetTimeSpan(long? timeSpanLong)
        {
            if (timeSpanLong.HasValue)
            {
                return TimeSpan.FromSeconds(timeSpanLong.Value);
            }
            else
            {
                return null;
            }
        }

        public static long GetTimeSpanLong(TimeSpan timeSpan)
        {
            // The cast truncates fractional seconds toward zero, so 90.9 seconds gives 90 and -1.5
            // gives -1.
            return (long)timeSpan.TotalSeconds;
        }

        public static long? GetTimeSpanLong(TimeSpan? timeSpan)
        {
            if (timeSpan.HasValue)
            {
                return (long)timeSpan.Value.TotalSeconds;
            }
            else
            {
                return null;
            }
        }
    }
}
