/*
 * Turns one delimited text row into 24 named string fields, choosing the separator by trying pipe,
 * then comma, then tab, until a split yields at least 24 fields. The constructor assigns fields
 * purely by position. It rethrows any failure with the row number prepended, so a short row
 * surfaces as a row-numbered error. IsHeaderRow lets a caller recognise a column-title line by its
 * first field, and DateofBirth turns the raw DOB text into a date when it can.
 */
using System;

namespace Jury.Domain.Entities
{
    public class FENRIZAFormat2
    {
        public FENRIZAFormat2(string line, long row)
        {
            try
            {
                // A split with fewer than 24 pieces means the wrong separator: "a,b,c" split on
                // '|' gives one piece, so the comma split is tried next. If the tab split is also
                // short, that array is kept and the indexing below runs past its end.
                string[] c = line.Split('|');

                if (c == null || c.Length < 24)
                    c = line.Split(',');

                if (c == null || c.Length < 24)
                    c = line.Split('\t');

                // Columns map by position only; any fields beyond index 23 are ignored.
                this.FirstName = c[0];
                this.MiddleName = c[1];
                this.LastName = c[2];
                this.Suffix = c[3];
                this.Address = c[4];
                this.Address2 = c[5];
                this.City = c[6];
                this.State = c[7];
                this.Zip = c[8];
                this.DOB = c[9];
                this.Race = c[10];
                this.Sex = c[11];
                this.DLNumber = c[12];
                this.SSN = c[13];
                this.VoterID = c[14];
                this.DataSource = c[15];
                this.District = c[16];
                this.Phone = c[17];
                this.EMail = c[18];
                this.ResidentialAddress = c[19];
                this.ResidentialAddress2 = c[20];
                this.ResidentialCity = c[21];
                this.ResidentialState = c[22];
                this.ResidentialZip = c[23];
            }
            catch (Exception ex)
            {
                // The caught exception is embedded as text in the message rather than attached as
                // an inner exception.
                throw new Exception("Error Importing Row # " + row.ToString() + "\r\n\r\n  Error=" + ex.ToString());
            }
        }

        public string DLNumber { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Suffix { get; set; }
        public string Address { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string ResidentialAddress { get; set; }
        public string ResidentialAddress2 { get; set; }
        public string ResidentialCity { get; set; }
        public string ResidentialState { get; set; }
        public string ResidentialZip { get; set; }
        public string DOB { get; set; }
        public string Race { get; set; }
        public string Sex { get; set; }
        public string SSN { get; set; }
        public string VoterID { get; set; }
        public string DataSource { get; set; }
        public string District { get; set; }
        public string Phone { get; set; }
        public string EMail { get; set; }
        /// <summary>
        /// Compares the first field, passed through CompareValue, against three header spellings.
        /// </summary>
        public bool IsHeaderRow { get { return this.FirstName.CompareValue() == "firstname" || this.FirstName.CompareValue() == "first name" || this.FirstName.CompareValue() == "first"; } }
        public DateTime? DateofBirth
        {
            get
            {
                if (DOB.IsEmpty()) return null;

                System.DateTime oDate;
                if (System.DateTime.TryParse(DOB.NullSafeTrim(), out oDate))
                    return oDate;

                // Fallback for eight-character dates with no separators: "03151980" becomes
                // "03/15/1980" and is parsed again under the current culture. This length test
                // uses the untrimmed DOB.
                if (DOB.Length == 8)
                {
                    string newDate = DOB.Substring(0, 2) + "/" + DOB.Substring(2, 2) + "/" + DOB.Substring(4, 4);

                    if (System.DateTime.TryParse(newDate, out oDate))
                        return oDate;
                }

                // Null when neither the direct parse nor the reformatted parse succeeds.
                return null;
            }
        }
    }
}
