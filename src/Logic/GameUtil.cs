using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// Shared helpers of the client: string splitting and joining, the C-style format strings of
    /// the config tables, container positions, and (GameUtil.Time.cs) server-time arithmetic.
    /// </summary>
    public partial class GameUtil
    {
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
    }
}
