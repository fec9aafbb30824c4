/*
 * Null-tolerant string helpers used across the domain: trimming and case-folding for comparisons,
 * extraction of digits as a long or as text, fixed-length slicing, and phone formatting.
 */
using System;
using System.Linq;

namespace Jury.Domain.Entities
{
    public static class StringExtensions
    {
        /// <summary>
        /// Null is treated as an empty string, so the other helpers built on this never throw on
        /// null input.
        /// </summary>
        public static string NullSafeTrim(this string inString)
        {
            return (inString ?? "").Trim();
        }
        public static string NullSafeTrimToLower(this string inString)
        {
            return inString.NullSafeTrim().ToLower();
        }
        public static string NullSafeTrimToUpper(this string inString)
        {
            return inString.NullSafeTrim().ToUpper();
        }
        /// <summary>
        /// Produces a trimmed, lower-case key for case-insensitive comparisons.
        /// </summary>
        public static string CompareValue(this string inString)
        {
            return (inString ?? "").Trim().ToLower();
        }

        /// <summary>
        /// Gathers every digit regardless of position, so "A1-2B3" gives 123 and text with no
        /// digits gives 0. long.Parse throws if the gathered digits exceed the range of long.
        /// </summary>
        public static long NumericValue(this string inString)
        {
            string resultValue = string.Empty;
            long resultInt = 0;
            inString = inString.NullSafeTrim();

            for (int i = 0; i < inString.Length; i++)
            {
                if (char.IsDigit(inString[i]))
                    resultValue += inString[i];
            }

            if (resultValue.Length > 0)
                resultInt = long.Parse(resultValue);

            return resultInt;
        }
        /// <summary>
        /// Reads digits only up to the first non-digit after trimming, so "42abc" gives 42 and
        /// "abc42" gives 0.
        /// </summary>
        public static long NumericPrefixValue(this string inString)
        {
            string resultValue = string.Empty;
            long resultInt = 0;
            inString = inString.NullSafeTrim();

            for (int i = 0; i < inString.Length; i++)
            {
                if (char.IsDigit(inString[i]))
                    resultValue += inString[i];
                else
                    break;
            }

            if (resultValue.Length > 0)
                resultInt = long.Parse(resultValue);

            return resultInt;
        }
        public static long NumericSuffixValue(this string inString)
        {
            string resultValue = string.Empty;
            long resultInt = 0;
            inString = inString.NullSafeTrim();

            // Scans from the end and stops at the first non-digit, so the digits are collected in
            // reverse. For "ab123" the collected "321" is reversed back to 123.
            for (int i = inString.Length - 1; i >= 0; i--)
            {
                if (char.IsDigit(inString[i]))
                    resultValue += inString[i];
                else
                    break;
            }

            if (resultValue.Length > 0)
                resultInt = long.Parse(new string(resultValue.Reverse().ToArray()));

            return resultInt;
        }

        /// <summary>
        /// Whitespace-only strings count as empty, as does null.
        /// </summary>
        public static bool IsEmpty(this string inString)
        {
            return inString.NullSafeTrim() == string.Empty;
        }
        public static string Left(this string inString, int length)
        {
            // Null input returns "" rather than throwing. A length longer than the string returns
            // the whole string.
            if (length < 0)
                throw new Exception("Argument 'Length' must be greater or equal to zero");
            if (inString == null)
                return "";
            else if (inString.Length >= length)
                return inString.Substring(0, length);
            else
                return inString;
        }
        public static string Right(this string inString, int length)
        {
            if (length < 0)
                throw new Exception("Argument 'Length' must be greater or equal to zero");
            else if (inString.Length <= length)
                return inString;
            else
                return inString.Substring(inString.Length - length);
        }
        /// <summary>
        /// Char.IsNumber accepts a wider set of Unicode numeric characters than the ASCII digits.
        /// Null gives an empty string.
        /// </summary>
        public static string JustNumbers(this string inString)
        {
            string result = string.Empty;
            if (inString != null)
            {
                foreach (var c in inString)
                {
                    if (Char.IsNumber(c))
                        result += c;
                }
            }
            return result;
        }
        public static string PhoneFormat(this string inString)
        {
            string result = string.Empty;

            if (inString != null)
            {
                inString = inString.Trim();
                Int64 numericValue = 0;
                // Punctuation is dropped before parsing, so "555.123.4567" becomes 5551234567 and
                // formats as "(555) 123-4567". If parsing fails, the number stays 0.
                Int64.TryParse(JustNumbers(inString), out numericValue);

                result = string.Format("{0:(###) ###-####}", numericValue);
            }
            return result;
        }
        public static string Truncate(this string value, int maxLength)
        {
            // Null or empty input is returned as-is, so a null value stays null.
            if (string.IsNullOrEmpty(value)) return value;
            return value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }
    }
}
