using System;

namespace Logic
{
    /// <summary>
    /// Server-time arithmetic. Times are Unix seconds (Communicate.ServerTime) shown as local
    /// DateTime; the game day starts at the hour the callers pass (5 for the daily reset).
    /// </summary>
    public partial class GameUtil
    {
        static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Server-time seconds as local date and time.
        /// </summary>
        public static DateTime GetServerTime(int seconds)
        {
            return epoch.AddSeconds(seconds).ToLocalTime();
        }

        /// <summary>
        /// A local date and time as server-time seconds.
        /// </summary>
        public static int GetSeconds(DateTime time)
        {
            return (int)(time.ToUniversalTime() - epoch).TotalSeconds;
        }

        /// <summary>
        /// Time from now (server time) until the given time; negative once it has passed.
        /// </summary>
        public static TimeSpan GetTimeSpan(int time)
        {
            return TimeSpan.FromSeconds(time - Communicate.ServerTime);
        }

        /// <summary>
        /// Time from now until the given time, which lies up to 72 hours ahead (the free draw).
        /// </summary>
        public static TimeSpan get72HourTimeSpan(int time)
        {
            return GetTimeSpan(time);
        }

        /// <summary>
        /// Today's (server date) hour:00 in server-time seconds; hour may be 24.
        /// </summary>
        public static int GetTodayTime(int hour)
        {
            return GetSeconds(GetServerTime(Communicate.ServerTime).Date.AddHours(hour));
        }

        public static int GetYestodayTime(int hour)
        {
            return GetTodayTime(hour - 24);
        }

        /// <summary>
        /// Whether a reward taken at the given time belongs to the current game day, the day
        /// starting at hour:00.
        /// </summary>
        public static bool IsGetReward(int time, int hour)
        {
            int reset = GetTodayTime(hour);
            if (Communicate.ServerTime < reset)
                reset = GetYestodayTime(hour);
            return time >= reset;
        }

        public static bool IsSameDay(int time1, int time2)
        {
            return GetServerTime(time1).Date == GetServerTime(time2).Date;
        }

        /// <summary>
        /// Time until the next hour:00 (today's if it is still ahead, else tomorrow's).
        /// </summary>
        public static TimeSpan GetTimeSpanToHour(int hour)
        {
            int next = GetTodayTime(hour);
            if (next <= Communicate.ServerTime)
                next = GetTodayTime(hour + 24);
            return GetTimeSpan(next);
        }

        /// <summary>
        /// Time until the next Monday 05:00, when the week's rewards reset.
        /// </summary>
        public static TimeSpan getNextMonday5TimeSpan()
        {
            DateTime now = GetServerTime(Communicate.ServerTime);
            int days = ((int)DayOfWeek.Monday - (int)now.DayOfWeek + 7) % 7;
            DateTime next = now.Date.AddDays(days).AddHours(5);
            if (next <= now)
                next = next.AddDays(7);
            return GetTimeSpan(GetSeconds(next));
        }
    }
}
