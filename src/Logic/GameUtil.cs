using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// Shared helpers of the client: string splitting and joining, the C-style format strings of
    /// the config tables, container positions, and server-time arithmetic. Times are Unix seconds
    /// (Communicate.ServerTime) shown as local DateTime; the game day starts at the hour the
    /// callers pass (5 for the daily reset).
    /// </summary>
    public class GameUtil
    {
        static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Milliseconds since the machine started; only differences of two readings are used.
        /// </summary>
        public static int Tick
        {
            get { return Environment.TickCount; }
        }

        /// <summary>
        /// Splits at every separator, keeping empty pieces between two separators; an empty or null
        /// text gives no pieces.
        /// </summary>
        public static string[] Explode(string text, string separator)
        {
            if (string.IsNullOrEmpty(text))
                return new string[0];
            return text.Split(new string[] { separator }, StringSplitOptions.None);
        }

        public static string Implode(string[] pieces, string separator)
        {
            return string.Join(separator, pieces);
        }

        /// <summary>
        /// Turns a C format ("%d", "%s", "%.1f", "%%") into a string.Format template: each
        /// conversion becomes the next {n} (a precision becomes ":Fn"), "%%" a percent sign, and
        /// braces of the text are doubled so they stay text.
        /// </summary>
        public static string ConvertToCSFormat(string format)
        {
            if (string.IsNullOrEmpty(format))
                return string.Empty;
            StringBuilder sb = new StringBuilder();
            int index = 0;
            int i = 0;
            while (i < format.Length)
            {
                char c = format[i];
                if (c == '{' || c == '}')
                {
                    sb.Append(c).Append(c);
                    i++;
                    continue;
                }
                if (c != '%')
                {
                    sb.Append(c);
                    i++;
                    continue;
                }
                if (i + 1 < format.Length && format[i + 1] == '%')
                {
                    sb.Append('%');
                    i += 2;
                    continue;
                }
                // %[flags][width][.precision][length]conversion; a percent sign before a blank
                // is text ("50% more"), so the blank flag of C is not read.
                int j = i + 1;
                while (j < format.Length && "-+#0".IndexOf(format[j]) >= 0) j++;
                while (j < format.Length && char.IsDigit(format[j])) j++;
                int precision = -1;
                if (j < format.Length && format[j] == '.')
                {
                    j++;
                    int start = j;
                    while (j < format.Length && char.IsDigit(format[j])) j++;
                    precision = j > start ? int.Parse(format.Substring(start, j - start)) : 0;
                }
                while (j < format.Length && "hlL".IndexOf(format[j]) >= 0) j++;
                if (j >= format.Length || "dioufFeEgGxXcs".IndexOf(format[j]) < 0)
                {
                    // Not a conversion: the percent sign is text.
                    sb.Append('%');
                    i++;
                    continue;
                }
                char conversion = format[j];
                sb.Append('{').Append(index++);
                if (precision >= 0 && "fFeEgG".IndexOf(conversion) >= 0)
                    sb.Append(":F").Append(precision);
                sb.Append('}');
                i = j + 1;
            }
            return sb.ToString();
        }

        /// <summary>
        /// The integer at the start of the text (after blanks, with an optional sign), as C atoi
        /// reads it: "-5~10" gives -5, text without a number gives 0.
        /// </summary>
        public static int atoi(string text)
        {
            if (text == null)
                return 0;
            int i = 0;
            while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
            bool negative = false;
            if (i < text.Length && (text[i] == '-' || text[i] == '+'))
            {
                negative = text[i] == '-';
                i++;
            }
            long value = 0;
            while (i < text.Length && text[i] >= '0' && text[i] <= '9')
            {
                value = value * 10 + (text[i] - '0');
                if (value > int.MaxValue) break;
                i++;
            }
            if (negative) value = -value;
            return (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, value));
        }

        /// <summary>
        /// Ordinal order of two keys as -1, 0 or 1 (the order of the sorted config keys).
        /// </summary>
        public static int StringCompare(string a, string b)
        {
            return Math.Sign(string.CompareOrdinal(a, b));
        }

        /// <summary>
        /// A mapping from alternating keys and values.
        /// </summary>
        public static Dictionary<string, object> NewMapping(params object[] keysAndValues)
        {
            Dictionary<string, object> map = new Dictionary<string, object>();
            for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
            {
                map[Convert.ToString(keysAndValues[i])] = keysAndValues[i + 1];
            }
            return map;
        }

        /// <summary>
        /// The flags of a code string: the OR of each letter's value in the table.
        /// </summary>
        public static int ConvertFieldToFlags(string field, Dictionary<char, int> flagValues)
        {
            int flags = 0;
            foreach (char c in field)
            {
                int value;
                if (flagValues.TryGetValue(c, out value))
                    flags |= value;
            }
            return flags;
        }

        /// <summary>
        /// Sorts the array in place with the comparison (equal items keep their order) and returns
        /// the sorted items.
        /// </summary>
        public static List<LPCValue> SortLPCArray(LPCArray array, Comparison<LPCValue> comparison)
        {
            List<LPCValue> sorted = array.Values.OrderBy(v => v, Comparer<LPCValue>.Create(comparison)).ToList();
            for (int i = 0; i < sorted.Count; i++)
            {
                array[i] = sorted[i];
            }
            return sorted;
        }

        /// <summary>
        /// Position of slot i in page (row) page: "page-0-i".
        /// </summary>
        public static string MakePos(int page, int i)
        {
            return POS.Make(page, 0, i);
        }

        public static bool ReadPos(string pos, ref int page, ref int i)
        {
            int group, x, y;
            if (!POS.Read(pos, out group, out x, out y))
                return false;
            page = group;
            i = y;
            return true;
        }

        /// <summary>
        /// Sign of a number: 1, -1 or 0.
        /// </summary>
        public static float Sig(float value)
        {
            return Math.Sign(value);
        }

        /// <summary>
        /// The value rounded down to the given number of decimals, as the formulas return it (an
        /// int).
        /// </summary>
        public static int FormulaFloor(float value, int decimals)
        {
            double scale = Math.Pow(10, decimals);
            return (int)(Math.Floor(value * scale) / scale);
        }

        /// <summary>
        /// The value rounded down to a multiple of unit.
        /// </summary>
        public static int Fxn(float value, float unit)
        {
            return (int)(Math.Floor(value / unit) * unit);
        }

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
            return GetSeconds(GetServerTime(Communicate.ServerTime).Date.AddDays(-1).AddHours(hour));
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
                next = GetSeconds(GetServerTime(Communicate.ServerTime).Date.AddDays(1).AddHours(hour));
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
