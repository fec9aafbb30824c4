using System;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// Juror search criteria: the text typed (SearchText), how to read it (SearchType) and a
    /// scanned barcode. BarcodeID (a pool juror id) wins over the name, DOB and DL number search;
    /// IDSearchOnly looks up the juror id in SearchText alone. Outside a DOB search the text also
    /// matches the start of the driver's license number, and a numeric text also a juror id.
    /// </summary>
    public class JurorSearchFilter
    {
        public JurorSearchType SearchType { get; set; }

        /// <summary>
        /// The text typed or scanned.
        /// </summary>
        public string SearchText { get; set; }

        /// <summary>
        /// A scanned barcode: the pool juror id.
        /// </summary>
        public string BarCodeText { get; set; }

        public bool IDSearchOnly { get; set; }

        public bool OnlyShowJurorsWithActiveSummons { get; set; }

        /// <summary>
        /// Skips loading notes, histories and documents of the jurors found.
        /// </summary>
        public bool ShallowLoadJuror { get; set; }

        /// <summary>
        /// SearchText as a juror id, or 0.
        /// </summary>
        public long ID
        {
            get
            {
                long value;
                long.TryParse(SearchText.NullSafeTrim(), out value);
                return value;
            }
        }

        /// <summary>
        /// BarCodeText as a pool juror id, or 0.
        /// </summary>
        public long BarcodeID
        {
            get
            {
                long value;
                long.TryParse(BarCodeText.NullSafeTrim(), out value);
                return value;
            }
        }

        /// <summary>
        /// SearchText as a date in a DOB search, otherwise null.
        /// </summary>
        public DateTime? DOB
        {
            get
            {
                DateTime value;
                if (SearchType == JurorSearchType.DOB && DateTime.TryParse(SearchText.NullSafeTrim(), out value))
                {
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// The start of the last name: SearchText, or "" (any) in a first name search.
        /// </summary>
        public string LastName
        {
            get { return SearchType == JurorSearchType.FirstName ? "" : SearchText; }
        }

        /// <summary>
        /// The start of the first name in a first name search, otherwise null (any).
        /// </summary>
        public string FirstName
        {
            get { return SearchType == JurorSearchType.FirstName ? SearchText : null; }
        }
    }
}
