// Stand-in for the change-of-address service's move data: the moves the stand-in is given at start, read
// from a small text file, one move a line (blank lines and lines starting with # are skipped), fields
// separated by '|':
//
//   effective date | old address | old ZIP | new address | new address 2 | new city | new state | new ZIP
//   2024-03-01     | 12 Elm Street Apt 4 | 62701 | 9 Oak Avenue | | Chicago | IL | 60601
//
// A look-up finds a move when its address line (the second line joined to it) and five-digit ZIP code are
// a listed old address in standard form, and the move has taken effect (dated on or before the day of the look-up).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace AddressServices
{
    public class MoveList
    {
        public class Move
        {
            public DateTime EffectiveDate;
            public string OldAddress, OldZip, Address, Address2, City, State, Zip;
        }

        private readonly List<Move> _moves = new List<Move>();

        public MoveList(string file)
        {
            var lines = File.ReadAllLines(file);
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0 || lines[i].TrimStart().StartsWith("#")) continue;
                var f = lines[i].Split('|').Select(t => t.Trim()).ToArray();
                var move = new Move();
                if (f.Length == 8 && DateTime.TryParseExact(f[0], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out move.EffectiveDate))
                {
                    move.OldAddress = AddressStandardizer.Line(f[1]);
                    move.OldZip = Zip5(f[2]);
                    move.Address = AddressStandardizer.Line(f[3]);
                    move.Address2 = AddressStandardizer.Line(f[4]);
                    move.City = AddressStandardizer.Text(f[5]);
                    move.State = AddressStandardizer.State(f[6]);
                    move.Zip = AddressStandardizer.Zip(f[7]);
                }
                if (string.IsNullOrEmpty(move.OldAddress) || move.OldZip == null || move.Address == "" || move.City == "" || move.State == null || move.Zip == null)
                    throw new FormatException(file + " line " + (i + 1) + ": a move is: effective date (yyyy-MM-dd) | old address | old ZIP | new address | new address 2 | new city | new state | new ZIP");
                _moves.Add(move);
            }
        }

        /// <summary>The move of an address that has taken effect by today; null when there is none.</summary>
        public Move Find(string address, string address2, string zip)
        {
            string line = AddressStandardizer.Line(address + " " + address2), zip5 = Zip5(zip);
            return _moves.FirstOrDefault(m => m.OldAddress == line && m.OldZip == zip5 && m.EffectiveDate <= DateTime.Today);
        }

        private static string Zip5(string zip)
        {
            return AddressStandardizer.Zip(zip)?.Substring(0, 5);
        }
    }
}
