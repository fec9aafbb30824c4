/*
 * Parses one bracketed merge token of up to four comma-separated parts (prefix, `Class.Property`
 * name, format, suffix) and turns a raw value into the final text for that token. The constructor
 * splits the token once and stores the parts in properties. `GetFieldResult` then uses them per
 * value: it picks a lookup-list, user or plain-format path, and `GetFormattedValue` supplies the
 * plain path. The static `GetField` and `ReplaceField` locate the first bracket pair in a larger
 * string, so a caller can extract a token and later substitute its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Jury.Domain.Entities
{
    public class StampVariable
    {
        private string _field;

        public StampVariable(string field)
        {
            _field = field;
            // TrimStart and TrimEnd strip every leading '[' and trailing ']', so "[[x]]" also
            // reduces to "x".
            _field = _field.TrimStart('[').TrimEnd(']');
            // Split always returns at least one element, so Prefix is always set from the first
            // part, even for an empty token.
            string[] fieldParts = _field.Split(',');
            if (fieldParts != null && fieldParts.Length > 0)
                Prefix = fieldParts[0];
            else
                Prefix = "";

            if (fieldParts != null && fieldParts.Length > 1)
            {
                VariableName = (fieldParts[1] ?? "").Trim();
                // A name without a dot is treated as a property of Juror. For example "Court.Name"
                // gives ClassName "Court" and PropertyName "Name", and any third dotted segment is
                // ignored.
                ClassName = "Juror";
                PropertyName = (fieldParts[1] ?? "").Trim();
                string[] subParts = PropertyName.Split('.');
                if (subParts != null && subParts.Length > 1)
                {
                    ClassName = subParts[0].NullSafeTrim();
                    PropertyName = subParts[1].NullSafeTrim();
                }
            }
            else
            {
                ClassName = "";
                PropertyName = "";
            }
            if (fieldParts != null && fieldParts.Length > 2)
                Format = (fieldParts[2] ?? "").Trim();
            else
                Format = "";

            if (fieldParts != null && fieldParts.Length > 3)
                Suffix = fieldParts[3];
            else
                Suffix = "";
        }

        public string Prefix { get; set; }

        public string VariableName { get; set; }
        
        public string ClassName { get; set; }

        public string PropertyName { get; set; }

        public string Format { get; set; }

        public string Suffix { get; set; }

        /// <summary>
        /// Returns the trimmed text for this token. A value that is already an "UNKNOWN FIELD"
        /// marker passes through unchanged. Prefix and Suffix are added only when the formatted
        /// value is non-empty, so a blank field leaves no stray separators.
        /// </summary>
        public string GetFieldResult(string value, LookupListRetriever lookup, List<User>  users)
        {
            if (value.NullSafeTrim().ToUpper().StartsWith("UNKNOWN FIELD"))
                return value;

            if (!value.IsEmpty())
            {
                if (!Format.IsEmpty())
                {
                    if (Format.NullSafeTrimToLower().StartsWith("lookup:") && Format.NullSafeTrim().Length > 7 && lookup != null)
                    {
                        // The list name is whatever follows "lookup:". Matching against ListValue
                        // ignores case, and a missing entry yields an empty string.
                        LookupList obj = lookup.GetLookups(Format.Substring(7)).FirstOrDefault(
                            x => string.Compare(value, x.ListValue, StringComparison.CurrentCultureIgnoreCase) == 0);
                        value = obj == null ? string.Empty : obj.StringValue;
                    }
                    else if (Format.NullSafeTrimToLower().StartsWith("user:") && Format.NullSafeTrim().Length > 5 && lookup != null)
                    {
                        long userId = 0;
                        // If the value is not a number, TryParse leaves userId at 0, so the lookup
                        // runs with Id 0.
                        long.TryParse(value, out userId);
                        User obj = users.FirstOrDefault(x => x.Id == userId);
                        value = obj == null ? string.Empty : obj.GetPropByName(Format.Substring(5));
                    }
                    else
                    {
                        value = GetFormattedValue(value);
                    }
                }               
                if (!value.IsEmpty())
                    value = Prefix + value + Suffix;
            }
            return (value ?? "").Trim();
        }

        public string GetFormattedValue(string value)
        {
            // "padleft:10^0" applied to "123" gives "0000000123". An unparseable length parses to
            // 0, and the value is then returned unpadded.
            if (Format.NullSafeTrimToLower().StartsWith("padleft:") && Format.NullSafeTrim().Length > 8)
            {
                //format is a a pad value for a left-padded fixed width
                //ex: "padleft:10" or "padleft:10^0"
                string[] subParts = Format.Substring(8).Split('^');
                int padLen = 0;
                int.TryParse(subParts[0], out padLen);
                if (subParts.Length > 1 && !subParts[1].IsEmpty())
                {
                    return value.PadLeft(padLen, subParts[1].ToCharArray()[0]);
                }
                else
                {
                    return value.PadLeft(padLen);
                }
            }
            else if (Format.NullSafeTrimToLower().StartsWith("padright:") && Format.NullSafeTrim().Length > 9)
            {
                //format is a a pad value for a right-padded fixed width
                //ex: "padright:10" or "padright:10^0"
                string[] subParts = Format.Substring(9).Split('^');
                int padLen = 0;
                int.TryParse(subParts[0], out padLen);
                if (subParts.Length > 1 && !subParts[1].IsEmpty())
                {
                    return value.PadRight(padLen, subParts[1].ToCharArray()[0]);
                }
                else
                {
                    return value.PadRight(padLen);
                }
            }
            else
            {
                DateTime dt = default(DateTime);
                DateTime.TryParse(value, out dt);
                decimal nval = 0;
                decimal.TryParse(value, out nval);
                // A property whose name contains "date" is always formatted as a date. If parsing
                // fails, dt stays at DateTime.MinValue.
                if ((PropertyName ?? "").Trim().ToLower().IndexOf("date") > -1)
                    return dt.ToString(Format);
                else if (nval == 0 && dt != DateTime.MinValue)
                    return dt.ToString(Format);
                else
                    return nval.ToString(Format);

            }
        }

        public static string GetField(string data)
        {
            // Only the first '[' and the first ']' are used. For "Dear [,Name] and [,X]" the
            // result is ",Name".
            int idx = data.IndexOf('[');
            int idx2 = data.IndexOf(']');
            if (idx > -1 && idx2 > idx)
                return data.Substring(idx + 1, idx2 - idx - 1);
            else
                return "";
        }
        /// <summary>
        /// Replaces the first bracketed token, brackets included, with newValue. For "A[x]B" and
        /// "1" it returns "A1B". Text with no valid bracket pair is returned unchanged.
        /// </summary>
        public static string ReplaceField(string data, string newValue)
        {
            int idx = data.IndexOf('[');
            int idx2 = data.IndexOf(']');
            string prefix = "";
            string suffix = "";
            if (idx > -1 && idx2 > idx)
            {
                if (idx > 0)
                    prefix = data.Left(idx);
                suffix = data.Substring(idx2 + 1);
                return prefix + newValue + suffix;
            }
            else
                return data;
        }
    }
}
