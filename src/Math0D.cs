using System;
using System.Globalization;

namespace EvnoMex
{
    public static class Math0D
    {
        /// <summary>
        /// Parses text as a number in invariant culture. On failure value is defaultValue and the
        /// result is false.
        /// </summary>
        public static bool TryParse(string text, float defaultValue, out float value)
        {
            if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return true;
            value = defaultValue;
            return false;
        }

        /// <summary>
        /// Time left, as h:mm:ss, after t of n steps begun at t0, at the pace of the steps so far.
        /// </summary>
        public static string GetRemainingTime(int t, int n, DateTime t0)
        {
            TimeSpan remaining = TimeSpan.FromSeconds((DateTime.Now - t0).TotalSeconds * (n - t) / t);
            return ((int)remaining.TotalHours).ToString("0") + ":" + remaining.Minutes.ToString("00") + ":" + remaining.Seconds.ToString("00");
        }
    }
}
