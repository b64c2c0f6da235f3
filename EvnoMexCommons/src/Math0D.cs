using System;

namespace EvnoMex
{
    /// <summary>
    /// Helpers for single values
    /// </summary>
    public class Math0D
    {
        /// <summary>
        /// Time still to go, as h:mm:ss, estimated from the time taken per item so far.
        /// </summary>
        /// <param name="done">items done</param>
        /// <param name="total">items in all</param>
        /// <param name="start">time the first item started</param>
        public static string GetRemainingTime(int done, int total, DateTime start)
        {
            double secondsPerItem = done > 0 ? DateTime.Now.Subtract(start).TotalSeconds / done : 0;
            TimeSpan remaining = TimeSpan.FromSeconds(Math.Round(secondsPerItem * (total - done)));
            return ((int)remaining.TotalHours).ToString() + ":" + remaining.ToString(@"mm\:ss");
        }
    }
}
