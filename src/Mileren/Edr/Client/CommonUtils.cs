/*
 * Static helpers that map change-type names to flag values, turn a digit string into bytes, parse
 * numbers under several cultures and regex-check strings.
 */
using System;
using System.Globalization;

using System.Text.RegularExpressions;


namespace Mileren.Edr.Client
{
    public static class CommonUtils
    {
        /// <summary>
        /// The returned values are bit flags: All is 15 = 1|2|4|8. Names are matched
        /// case-sensitively, and any other name gives 0.
        /// </summary>
        public static int GetChangeTypeId(string name)
        {
            switch (name)
            {
                case "NoChange": return 8;
                case "Insert": return 1;
                case "Delete": return 2;
                case "Change": return 4;
                case "All": return 15;
                default: return 0;
            }
        }

        public static byte[] StringToByteArray(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return new byte[0];
            }
            byte[] b= new byte[s.Length];
            for (int i = 0; i < s.Length; i++)
            {
                // Subtracts the code of '0', so "407" becomes {4, 0, 7}; characters other than
                // digits give values outside 0-9.
                b[i] = (byte)(s[i] - 48);
            }
            return b;
        }


        static readonly IFormatProvider[] provs = new IFormatProvider[]
        { new CultureInfo("uk-UA"), new CultureInfo("en-US"), new CultureInfo(string.Empty) };

        /// <summary>
        /// Распознает строку как число с плавающей точкой, проверяя строку разными CultureInfo
        /// </summary>
        /// <returns>null - если строка не распознана (пустая)</returns>
        public static double? ParseDouble(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }
            FormatException fex = null;
            // Cultures are tried in the order uk-UA, en-US, invariant; "1,5" parses as 1.5 under
            // uk-UA, whose decimal separator is a comma.
            for (int i = 0; i < provs.Length; i++)
            {
                try
                {
                    double d = double.Parse(s, NumberStyles.Currency, provs[i]);
                    return d;
                }
                catch (FormatException ex)
                {
                    // Only FormatException moves on to the next culture; an OverflowException
                    // propagates at once.
                    fex = ex;
                }
            }
            // Reached only after all three cultures fail, and rethrows the invariant culture's
            // exception.
            throw fex;
        }

        /// <summary>
        /// Использует регулярное выражение для проверки строки
        /// </summary>
        public static bool CheckString(string url, string pattern)
        {
            // IsMatch is unanchored, so the pattern matches anywhere unless it anchors itself;
            // null or empty input gives false.
            return !string.IsNullOrEmpty(url) && Regex.IsMatch(url, pattern);
        }
    }
}
