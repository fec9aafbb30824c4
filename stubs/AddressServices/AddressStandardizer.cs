// Stand-in for the outside address services' standardization: puts an address line, city, state
// and ZIP into the standard postal form (upper case, no punctuation, the usual abbreviations for
// street suffixes, directions and unit words, two-letter state codes).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace AddressServices
{
    public static class AddressStandardizer
    {
        static readonly Dictionary<string, string> Suffixes = Table(
            "STREET ST AVENUE AVE AV AVE ROAD RD DRIVE DR BOULEVARD BLVD LANE LN COURT CT PLACE PL CIRCLE CIR " +
            "HIGHWAY HWY PARKWAY PKWY TERRACE TER TRAIL TRL SQUARE SQ WAY WAY");
        static readonly Dictionary<string, string> Directions = Table(
            "NORTH N SOUTH S EAST E WEST W NORTHEAST NE NORTHWEST NW SOUTHEAST SE SOUTHWEST SW");
        static readonly Dictionary<string, string> Units = Table(
            "APARTMENT APT SUITE STE BUILDING BLDG FLOOR FL ROOM RM UNIT UNIT # #");
        static readonly Dictionary<string, string> States = Table(
            "ALABAMA AL ALASKA AK ARIZONA AZ ARKANSAS AR CALIFORNIA CA COLORADO CO CONNECTICUT CT DELAWARE DE " +
            "DISTRICT_OF_COLUMBIA DC FLORIDA FL GEORGIA GA HAWAII HI IDAHO ID ILLINOIS IL INDIANA IN IOWA IA " +
            "KANSAS KS KENTUCKY KY LOUISIANA LA MAINE ME MARYLAND MD MASSACHUSETTS MA MICHIGAN MI MINNESOTA MN " +
            "MISSISSIPPI MS MISSOURI MO MONTANA MT NEBRASKA NE NEVADA NV NEW_HAMPSHIRE NH NEW_JERSEY NJ " +
            "NEW_MEXICO NM NEW_YORK NY NORTH_CAROLINA NC NORTH_DAKOTA ND OHIO OH OKLAHOMA OK OREGON OR " +
            "PENNSYLVANIA PA RHODE_ISLAND RI SOUTH_CAROLINA SC SOUTH_DAKOTA SD TENNESSEE TN TEXAS TX UTAH UT " +
            "VERMONT VT VIRGINIA VA WASHINGTON WA WEST_VIRGINIA WV WISCONSIN WI WYOMING WY PUERTO_RICO PR");

        /// <summary>Pairs "LONG SHORT LONG SHORT ..." into a lookup; '_' stands for a space in a long form.</summary>
        static Dictionary<string, string> Table(string pairs)
        {
            var words = pairs.Split(' ');
            var table = new Dictionary<string, string>();
            for (int i = 0; i < words.Length; i += 2)
                table[words[i].Replace('_', ' ')] = words[i + 1];
            return table;
        }

        static string[] Words(string text)
        {
            return Regex.Replace((text ?? "").ToUpperInvariant(), @"[.,]", " ")
                .Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>An address line in standard form, e.g. "123 north Main Street, Apartment 4" gives "123 N MAIN ST APT 4".</summary>
        public static string Line(string line)
        {
            var words = Words(line);
            for (int i = 0; i < words.Length; i++)
            {
                string w = words[i];
                if (Directions.ContainsKey(w)) words[i] = Directions[w];
                else if (Suffixes.ContainsKey(w) && i > 0) words[i] = Suffixes[w];
                else if (Units.ContainsKey(w)) words[i] = Units[w];
            }
            return string.Join(" ", words);
        }

        public static string Text(string text)
        {
            return string.Join(" ", Words(text));
        }

        /// <summary>The two-letter code of a state given by code or name; null when it is no state.</summary>
        public static string State(string state)
        {
            string s = Text(state);
            if (s.Length == 2 && States.ContainsValue(s)) return s;
            return States.TryGetValue(s, out string code) ? code : null;
        }

        /// <summary>"12345" or "12345-6789" from a five or nine digit ZIP code; null for anything else.</summary>
        public static string Zip(string zip)
        {
            var m = Regex.Match((zip ?? "").Trim(), @"^(\d{5})(?:-?(\d{4}))?$");
            if (!m.Success) return null;
            return m.Groups[2].Success ? m.Groups[1].Value + "-" + m.Groups[2].Value : m.Groups[1].Value;
        }

        public static bool IsEmpty(string s)
        {
            return string.IsNullOrWhiteSpace(s);
        }

        /// <summary>
        /// The parts of a standardized street line: house number, pre-direction, street name, suffix,
        /// post-direction, and the unit word and number (from the line itself or the second line).
        /// </summary>
        public static string[] Fragments(string line1, string line2)
        {
            var words = Line(line1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            var unit = Line(line2).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            int u = words.FindIndex(w => Units.ContainsValue(w));
            if (u > 0) { unit = words.Skip(u).ToList(); words = words.Take(u).ToList(); }

            string house = words.Count > 0 && char.IsDigit(words[0][0]) ? Take(words, 0) : "";
            string preDir = words.Count > 1 && Directions.ContainsValue(words[0]) ? Take(words, 0) : "";
            string postDir = words.Count > 1 && Directions.ContainsValue(words[words.Count - 1]) ? Take(words, words.Count - 1) : "";
            string suffix = words.Count > 1 && Suffixes.ContainsValue(words[words.Count - 1]) ? Take(words, words.Count - 1) : "";
            return new[] { house, preDir, string.Join(" ", words), suffix, postDir,
                           unit.Count > 0 ? unit[0] : "", string.Join(" ", unit.Skip(1)) };
        }

        static string Take(List<string> words, int index)
        {
            string w = words[index];
            words.RemoveAt(index);
            return w;
        }
    }
}
