/*
 * Parses one fixed-width record into string properties, cutting each field at a hard-coded offset
 * and length in the constructor. Values are kept exactly as cut, padding included. Any slicing
 * failure is rethrown with the caller's row number so the bad line can be found. DateofBirth
 * converts the raw DOB text on demand and yields null when it cannot be read as a date.
 */
using System;
using Jury.Infrastructure.CrossCutting.Utilities;

namespace Jury.Domain.Entities
{
    public class FloridaDLFormat2025
    {
        /// <summary>
        /// row is used only in the error message; the line must be at least 165 characters long,
        /// because the last field starts at 152 and is 13 long.
        /// </summary>
        public FloridaDLFormat2025(string line, long row)
        {
            try
            {
                DLNumber = line.Substring(0, 13);
                FirstName = line.Substring(13, 16);
                MiddleName = line.Substring(29, 16);
                LastName = line.Substring(45, 20);
                Suffix = line.Substring(65, 1);
                Street = line.Substring(66, 30);
                City = line.Substring(96, 20);
                County = line.Substring(116, 2);
                Postal = line.Substring(118, 9);
                DOB = line.Substring(127, 8);
                Race = line.Substring(135, 1);
                Sex = line.Substring(136, 1);
                Age = line.Substring(137, 3);
                SSN = line.Substring(140, 9);
                Filler = line.Substring(149, 1);
                StateCode = line.Substring(150, 2);
                PriorDLNumber = line.Substring(152, 13);
            }
            catch (Exception ex)
            {
                // A null or short line lands here; the original exception's text goes into the
                // message, but its type is not kept.
                throw new Exception("Error Importing Row # " + row.ToString() + "\r\n\r\n  Error=" + ex.ToString());
            }
        }

        public string DLNumber { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Suffix { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string County { get; set; }
        public string Postal { get; set; }
        public string DOB { get; set; }
        public string Race { get; set; }
        public string Sex { get; set; }
        public string Age { get; set; }
        public string SSN { get; set; }
        public string Filler { get; set; }
        public string StateCode { get; set; }
        public string PriorDLNumber { get; set; }

        public DateTime? DateofBirth
        {
            get
            {
                if (DOB.IsEmpty()) return null;
                if (DateTime.TryParse(DOB.NullSafeTrim(), out var dt))
                    return dt;
                // Try MMDDYYYY format
                if (DOB.Length == 8)
                {
                    // For example "03151980" becomes "03/15/1980" before the second parse; whether
                    // that succeeds still depends on the current culture's date order.
                    var formatted = DOB.Substring(0, 2) + "/" + DOB.Substring(2, 2) + "/" + DOB.Substring(4, 4);
                    if (DateTime.TryParse(formatted, out dt))
                        return dt;
                }
                return null;
            }
        }
    }
}
