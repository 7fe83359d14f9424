/*
 * Formats how long ago a local timestamp was as a short string such as "3d" or "2h", using the
 * largest unit that applies. Year, month and week counts round up.
 */
using System;

namespace IXTADOR.IxneLio.Shared.Model
{
    public static class TimeAgo
    {
        public static string Get(DateTime dt)
        {
            // Uses DateTime.Now, so dt is treated as local time. A future dt gives a negative
            // span, fails every check above the last, and returns "Now".
            var timeSpan = DateTime.Now - dt;

            // years ago
            if (timeSpan.Days > 365)
            {
                // 400 days gives 1 with a remainder of 35, so the result is "2y". Exactly 365 days
                // skips this branch and gives "13m" below (12 plus a remainder of 5).
                int years = (timeSpan.Days / 365);
                if (timeSpan.Days % 365 != 0)
                    years += 1;
                return String.Format("{0}{1}", years, "y");
            }

            //months ago
            if (timeSpan.Days > 30)
            {
                // 45 days gives 1 with a remainder of 15, so the result is "2m". Months and
                // minutes share the "m" suffix.
                int months = (timeSpan.Days / 30);
                if (timeSpan.Days % 30 != 0)
                    months += 1;
                return String.Format("{0}{1}", months, "m");
            }

            // weeks ago
            if (timeSpan.Days > 7)
            {
                // 10 days rounds up to "2w". Exactly 7 days fails the check above and shows "7d".
                var weeks = timeSpan.Days / 7;
                if (timeSpan.Days % 7 != 0)
                    weeks += 1;
                return String.Format("{0}{1}", weeks, "w");
            }

            // days ago
            if (timeSpan.Days > 0)
                return String.Format("{0}{1}", timeSpan.Days, "d");

            // hours ago
            if (timeSpan.Hours > 0)
                return String.Format("{0}{1}", timeSpan.Hours, "h");

            // minutes ago
            if (timeSpan.Minutes > 0)
                return String.Format("{0}{1}", timeSpan.Minutes, "m");

            // seconds ago
            if (timeSpan.Seconds > 5)
                return String.Format("{0}s", timeSpan.Seconds);

            // Covers spans of five seconds or less, negative spans included.
            if (timeSpan.Seconds <= 5)
                return "Now";

            return string.Empty;
        }
    }
}
