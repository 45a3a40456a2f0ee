/*
 * Checks two conversions and how null passes through each of them. The first is between DateTime
 * values and UTC text in the exact pattern "yyyy-MM-dd'T'HH:mm:ss'Z'". The second is between
 * durations and whole-second longs.
 */
using System;
using Caltevan.Client.Synchronization;
using Xunit;

namespace Quasavex.Tests
{
    public class TimeTranslationTests
    {
        [Fact]
        public void ExactUtcFormatParsesToLocalTime()
        {
            DateTime? parsed = TimeTranslation.GetDateTime("2024-01-05T13:45:00Z");
            // The text is read as UTC and comes back converted to this machine's local time with
            // Local kind, so the expected value holds in any time zone.
            Assert.Equal(new DateTime(2024, 1, 5, 13, 45, 0, DateTimeKind.Utc).ToLocalTime(), parsed.Value);
            Assert.Equal(DateTimeKind.Local, parsed.Value.Kind);
        }

        /// <summary>
        /// Each case differs from the exact pattern in one way: a space separator, no trailing "Z",
        /// or fractional seconds. Each of them must give null.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("2024-01-05 13:45:00")]
        [InlineData("2024-01-05T13:45:00")]
        [InlineData("2024-01-05T13:45:00.000Z")]
        public void AnyOtherTextGivesNull(string text)
        {
            Assert.Null(TimeTranslation.GetDateTime(text));
        }

        [Fact]
        public void LocalTimeRoundTripsThroughUtcText()
        {
            DateTime local = new DateTime(2024, 7, 1, 9, 30, 15, DateTimeKind.Local);
            string text = TimeTranslation.GetDateTimeString(local);
            Assert.Equal(local.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'"), text);
            // Converting to text and back gives the same local value, because the text keeps whole
            // seconds and the value has no fraction of a second.
            Assert.Equal(local, TimeTranslation.GetDateTime(text));
            Assert.Equal(text, TimeTranslation.GetDateTimeString((DateTime?)local));
        }

        [Fact]
        public void NullsPassThrough()
        {
            Assert.Null(TimeTranslation.GetDateTimeString((DateTime?)null));
            Assert.Null(TimeTranslation.GetTimeSpan((long?)null));
            Assert.Null(TimeTranslation.GetTimeSpanLong((TimeSpan?)null));
        }

        [Fact]
        public void DurationsTravelAsWholeSeconds()
        {
            Assert.Equal(TimeSpan.FromSeconds(90), TimeTranslation.GetTimeSpan(90L));
            // 1.9 seconds becomes 1, so the conversion to a long truncates rather than rounds.
            Assert.Equal(1L, TimeTranslation.GetTimeSpanLong(TimeSpan.FromSeconds(1.9)));
            Assert.Equal(TimeSpan.FromSeconds(5), TimeTranslation.GetTimeSpan((long?)5));
            Assert.Equal(5L, TimeTranslation.GetTimeSpanLong((TimeSpan?)TimeSpan.FromSeconds(5)));
        }
    }
}
