/*
 * Holds the outcome of one address check job as a list of per-person results. Each result carries
 * input, standardized and matched address parts, plus diagnostics and error parts, and every type
 * is marked for data contract serialization. Each result's category is worked out on every read.
 * The read compares its diagnostics status code and error codes against three static
 * comma-separated code lists that callers set. ExportToCSVString calls GetDataTable, which
 * flattens every result into one string row and adds the computed description, the category and
 * the job's JobID, then writes each cell in quotes. Reading a category can write to that result's
 * Error, so exporting can change the results it exports.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Jury.Domain.Entities
{
    [DataContract]
    public class AddressLookupResult
    {
        /// <summary>
        /// Creates an empty Addresses list and a blank Error, so HasError and ErrorDescription can
        /// be read at once. The data contract serializer does not run constructors, so after
        /// deserialization these members hold only what the incoming data supplied.
        /// </summary>
        public AddressLookupResult(string jobId)
        {
            Addresses = new List<AddressResult>();
            Error = new AddressError();
            JobID = jobId;
        }

        public AddressLookupResult()
        {
            Addresses = new List<AddressResult>();
            Error = new AddressError();
        }

        [DataMember]
        public bool TestModeUpdateJurorAddresses { get; set; }
        [DataMember]
        public string JobID { get; set; }
        /// <summary>
        /// Reads only the Error flag. The per-result HasError also counts a non-empty TypeCode as
        /// an error.
        /// </summary>
        public bool HasError => Error.HasError;
        public string ErrorDescription => Error.ErrorInfo;

        [DataMember]
        public AddressError Error { get; set; }


        [DataMember]
        public List<AddressResult> Addresses { get; set; }

        [DataContract]
        public class AddressResult
        {
            /// <summary>
            /// Copies one flat AddressCheck row into the nested parts of a new result. Nullable
            /// JobStatus, JurorID and PoolJurorID become 0 when the row has no value.
            /// </summary>
            public static AddressResult GetAddressResult(AddressCheck item)
            {
                // The nested initializers such as InputAddress = { ... } do not create new
                // objects. They set properties on the parts that the parameterless constructor has
                // already created, so that constructor must keep creating every part.
                var result = new AddressResult
                {
                    AddressCheckID = item.Id,
                    JobStatus = item.JobStatus ?? 0,
                    AddressCheckJobKey = item.JobID,

                    InputAddress =
                    {
                        Address1 = item.InputAddress1,
                        Address2 = item.InputAddress2,
                        City = item.InputCity,
                        State = item.InputState,
                        Zip = item.InputZip,
                        Name = item.InputName,
                        JurorID = item.JurorID ?? 0,
                        PoolJurorID = item.PoolJurorID ?? 0
                    },

                    StandardizedAddress =
                    {
                        Address1 = item.StandardizedAddress1,
                        Address2 = item.StandardizedAddress2,
                        City = item.StandardizedCity,
                        State = item.StandardizedState,
                        Zip = item.StandardizedZip,
                        USPSFootnotes = item.StandardizedUSPSFootNotes
                    },

                    MatchedAddress =
                    {
                        Address1 = item.NCOAMatchAddress1,
                        Address2 = item.NCOAMatchAddress2,
                        City = item.NCOAMatchCity,
                        State = item.NCOAMatchState,
                        Zip = item.NCOAMatchZip,
                        Name = item.NCOAMatchName,
                        BarcodeDigits = item.NCOAMatchBarcodeDigits,
                        CarrierRoute = item.NCOAMatchCarrierRoute,
                        COAFound = item.NCOAMatchCOAFound,
                        ExtendedNCOAReturnCode = item.NCOAExtendedReturnCodes,
                        NCOAReturnCode = item.NCOAReturnCode,
                        NCOAReturnCodeDesc = item.NCOAExtendedReturnCodes
                    },

                    DiagnosticsResult =
                    {
                        DiscountCode = item.DiagnosticsDiscountCode,
                        DiscountDescription = item.DiagnosticsDiscountDescription,
                        Reliability = item.DiagnosticsReliability,
                        ServiceFlags = item.DiagnosticsServiceFlags,
                        StatusCode = item.DiagnosticsStatusCode,
                        StatusDescription = item.DiagnosticsStatusDescription
                    },

                    Error =
                    {
                        Desc = item.ErrorDesc,
                        DescCode = item.ErrorDescCode,
                        Type = item.ErrorType,
                        TypeCode = item.ErrorTypeCode
                    }
                };

                return result;
            }

            public AddressResult(Juror juror)
            {
                Error = new AddressError();
                InputAddress = new AddressInput();
                StandardizedAddress = new AddressStandardized();
                MatchedAddress = new AddressMatch();
                DiagnosticsResult = new AdressDiagnostics();
                InputAddress.JurorID = juror.Id;
                InputAddress.Name = juror.NCOAMatchName;
                InputAddress.Address1 = juror.NCOAAddress;
                InputAddress.Address2 = "";
                InputAddress.City = juror.City;
                InputAddress.State = juror.State;
                InputAddress.Zip = juror.Zip;
            }

            /// <summary>
            /// Like the Juror constructor but records both ids. Every address field is read through
            /// pj.Juror, so that navigation must be populated.
            /// </summary>
            public AddressResult(PoolJuror pj)
            {
                Error = new AddressError();
                InputAddress = new AddressInput();
                StandardizedAddress = new AddressStandardized();
                MatchedAddress = new AddressMatch();
                DiagnosticsResult = new AdressDiagnostics();
                InputAddress.PoolJurorID = pj.Id;
                InputAddress.JurorID = pj.Juror.Id;
                InputAddress.Name = pj.Juror.NCOAMatchName;
                InputAddress.Address1 = pj.Juror.NCOAAddress;
                InputAddress.Address2 = "";
                InputAddress.City = pj.Juror.City;
                InputAddress.State = pj.Juror.State;
                InputAddress.Zip = pj.Juror.Zip;
            }

            /// <summary>
            /// Creates every part so that object initializers and property reads never meet a null
            /// part.
            /// </summary>
            public AddressResult()
            {
                Error = new AddressError();
                InputAddress = new AddressInput();
                StandardizedAddress = new AddressStandardized();
                MatchedAddress = new AddressMatch();
                DiagnosticsResult = new AdressDiagnostics();
            }

            [DataMember]
            public long AddressCheckID { get; set; }

            [DataMember]
            public string AddressCheckJobKey { get; set; }

            [DataMember]
            public int JobStatus { get; set; }

            [DataMember]
            public AddressError Error { get; set; }

            [DataMember]
            public AddressInput InputAddress { get; set; }

            [DataMember]
            public AddressStandardized StandardizedAddress { get; set; }

            [DataMember]
            public AddressMatch MatchedAddress { get; set; }

            [DataMember]
            public AdressDiagnostics DiagnosticsResult { get; set; }

            /// <summary>
            /// True when the flag is set or a type code is present. For example, a TypeCode of "E1"
            /// with HasError false still reports an error.
            /// </summary>
            public bool HasError
            {
                get { return Error.HasError || !Error.TypeCode.IsEmpty(); }
            }

            public string ErrorDescription => Error.ErrorInfo;

            public AddressResultEnumType AddressResultType
            {
                get
                {
                    // The order of these checks decides the category when a result matches more
                    // than one rule: a moved status code wins over a bad-address error pair, and
                    // any recognized status code wins over an error. Reading this getter can
                    // change Error, but later reads give the same category as the first read.
                    if (HasAddressMoved)
                        return AddressResultEnumType.AddressMoved;
                    if (HasNoAddressChange)
                        return AddressResultEnumType.NoAddressChange;
                    if (HasBadAddress)
                        return AddressResultEnumType.BadAddress;
                    // A fixed "888999" type code with the flag false is not treated as an error,
                    // so it falls through to BadAddress. If the flag is true, the same code still
                    // gives Error.
                    if (HasError && !(Error.TypeCode == "888999" && !Error.HasError))
                        return AddressResultEnumType.Error;

                    // Reached only when the status code matched no configured list and no error
                    // type code is set; Error is given a fixed type code and a description built
                    // from the diagnostics; HasError is true on the next read, but the error check
                    // skips that fixed code, so later reads still return BadAddress.
                    if (Error.ErrorInfo.IsEmpty())
                    {
                        // When ErrorInfo already has text, Error is left unchanged and the result
                        // is still BadAddress.
                        Error.TypeCode = "888999";
                        Error.Desc = "Diagnostics Code " + DiagnosticsResult.StatusCode + ": " +
                                     DiagnosticsResult.StatusDescription;
                    }

                    return AddressResultEnumType.BadAddress;
                }
                // Assignments are ignored, and the getter recomputes the category from the codes
                // on each read.
                set
                {
                }
            }

            /// <summary>
            /// These three lists are static, so every AddressResult in the process shares them.
            /// Changing a list changes the category of results already built. Each list holds
            /// comma-separated entries.
            /// </summary>
            public static string NCOAAddressMovedStatusCodes { get; set; }
            public static string NCOANoAddressChangeStatusCodes { get; set; }
            public static string NCOABadAddressErrorCodes { get; set; }

            public bool HasAddressMoved
            {
                get
                {
                    // Both the entries and the status code are trimmed and lowercased before
                    // comparing. For example, the list "A, b" splits into "A" and " b", which
                    // matches a status code of "B ". A trailing comma adds an empty entry.
                    var statusCodes = NCOAAddressMovedStatusCodes.NullSafeTrim().Split(',');
                    return statusCodes.Any(statusCode => DiagnosticsResult.StatusCode.NullSafeTrimToLower() == statusCode.NullSafeTrimToLower());
                }
            }
            public bool HasNoAddressChange
            {
                get
                {
                    // Matches the same way as the moved list. Because AddressResultType tests the
                    // moved list first, a code found in both lists yields AddressMoved.
                    var statusCodes = NCOANoAddressChangeStatusCodes.NullSafeTrim().Split(',');
                    return statusCodes.Any(statusCode => DiagnosticsResult.StatusCode.NullSafeTrimToLower() == statusCode.NullSafeTrimToLower());
                }
            }
            public bool HasBadAddress
            {
                get
                {
                    // Each entry is expected to look like "typeCode.descCode". An entry with no
                    // '.' is skipped, and an unset code
                    // list becomes an empty string that splits to one empty entry. The comparison
                    // ignores case and surrounding spaces, so "AB.12" matches a type code "ab"
                    // with a desc code " 12".
                    var statusCodes = NCOABadAddressErrorCodes.NullSafeTrim().Split(',');

                    //need to check thru the codes for type and desc
                    foreach (string code in statusCodes)
                    {
                        // Only the first two parts are compared, so an entry such as "AB.12.X"
                        // behaves like "AB.12".
                        string[] splitCode = code.Split('.');

                        if (splitCode.Length > 1 &&
                            Error.TypeCode.NullSafeTrimToLower() == splitCode[0].NullSafeTrimToLower() &&
                            Error.DescCode.NullSafeTrimToLower() == splitCode[1].NullSafeTrimToLower())
                            return true;
                    }
                    return false;
                }
            }
            public string StatusDescription
            {
                get
                {
                    // With no matched part, or a blank NCOA return code, only the status text is
                    // returned. Otherwise the status text and the NCOA code text are joined with "
                    // - ".
                    if ((MatchedAddress?.NCOAReturnCode.NullSafeTrim() ?? "").IsEmpty())
                        return AddressReturnCodes.StatusCode(DiagnosticsResult.StatusCode);

                    return AddressReturnCodes.StatusCode(DiagnosticsResult.StatusCode) + " - " + AddressReturnCodes.NCOAReturnCode(MatchedAddress.NCOAReturnCode);
                }
            }
            public string StatusCodeAndDescription
            {
                get
                {
                    // For example, with status code "A" the result is "Status Code = A,
                    // Description = " followed by StatusDescription.
                    return "Status Code = " + DiagnosticsResult.StatusCode + ", Description = " + StatusDescription;
                }
            }


        }

        /// <summary>
        /// HasError is a stored flag set apart from the codes. The per-result HasError and
        /// HasBadAddress read TypeCode and DescCode directly.
        /// </summary>
        [DataContract]
        public class AddressError
        {
            [DataMember]
            public bool HasError { get; set; }

            [DataMember]
            public string Type { get; set; }

            [DataMember]
            public string TypeCode { get; set; }

            [DataMember]
            public string Desc { get; set; }

            [DataMember]
            public string DescCode { get; set; }

            /// <summary>
            /// Prefers the text that AddressReturnCodes.ErrorDesc builds from this error and falls
            /// back to Desc when that text is empty.
            /// </summary>
            public string ErrorInfo
            {
                get
                {
                    var strErrInfo = AddressReturnCodes.ErrorDesc(this);
                    return strErrInfo.IsEmpty() ? Desc : strErrInfo;
                }
            }
        }

        /// <summary>
        /// JurorID and PoolJurorID stay 0 when the source has no id, as the Juror constructor and
        /// GetAddressResult leave them.
        /// </summary>
        [DataContract]
        public class AddressInput
        {
            [DataMember]
            public long JurorID { get; set; }

            [DataMember]
            public long PoolJurorID { get; set; }

            [DataMember]
            public string Name { get; set; }

            [DataMember]
            public string Address1 { get; set; }

            [DataMember]
            public string Address2 { get; set; }

            [DataMember]
            public string City { get; set; }

            [DataMember]
            public string State { get; set; }

            [DataMember]
            public string Zip { get; set; }
        }

        [DataContract]
        public class AddressStandardized
        {
            [DataMember]
            public string Address1 { get; set; }

            [DataMember]
            public string Address2 { get; set; }

            [DataMember]
            public string City { get; set; }

            [DataMember]
            public string State { get; set; }

            [DataMember]
            public string Zip { get; set; }

            [DataMember]
            public string USPSFootnotes { get; set; }
        }

        [DataContract]
        public class AddressMatch
        {
            [DataMember]
            public string Name { get; set; }

            [DataMember]
            public string Address1 { get; set; }

            [DataMember]
            public string Address2 { get; set; }

            [DataMember]
            public string City { get; set; }

            [DataMember]
            public string State { get; set; }

            [DataMember]
            public string Zip { get; set; }

            [DataMember]
            public string CarrierRoute { get; set; }

            [DataMember]
            public string BarcodeDigits { get; set; }

            [DataMember]
            public string COAFound { get; set; }

            [DataMember]
            public string NCOAReturnCode { get; set; }

            [DataMember]
            public string NCOAReturnCodeDesc { get; set; }

            [DataMember]
            public string ExtendedNCOAReturnCode { get; set; }
        }

        /// <summary>
        /// Its StatusCode is the value that HasAddressMoved and HasNoAddressChange compare against
        /// the static lists, and StatusDescription feeds the description made for uncategorized
        /// results.
        /// </summary>
        [DataContract]
        public class AdressDiagnostics
        {
            [DataMember]
            public string Reliability { get; set; }

            [DataMember]
            public string ServiceFlags { get; set; }

            [DataMember]
            public string DiscountCode { get; set; }

            [DataMember]
            public string DiscountDescription { get; set; }

            [DataMember]
            public string StatusCode { get; set; }

            [DataMember]
            public string StatusDescription { get; set; }
        }

        /// <summary>
        /// AddressError shares Error's value, so both names compare equal. Which of the two names
        /// ToString returns for that value is not defined by .NET, and the CSV export writes that
        /// name.
        /// </summary>
        public enum AddressResultEnumType
        {
            NoAddressChange,
            AddressMoved,
            BadAddress,
            Error,
            AddressError = Error
        }

        /// <summary>
        /// Values run from 0 in declaration order, so NotSubmitted is 0, the same number
        /// GetAddressResult stores in JobStatus when the source status is null.
        /// </summary>
        public enum JobStatusEnumType
        {
            NotSubmitted,
            NCOAReturned,
            NCOAReturnedWithError,
            UpdatedJurorAddresses
        }
        public enum DPVStatusEnmType
        {
            Notsubmitted,
            DPVReturnedWithError,
            DPVReturned
        }

        /// <summary>
        /// Column order here sets the CSV header and cell order. Every column is typed string, so
        /// the long ids are stored in their string form. JobID comes from this lookup, so every row
        /// gets the same value.
        /// </summary>
        private DataTable GetDataTable()
        {
            var table = new DataTable();
            table.Columns.Add("InputName", typeof(string));
            table.Columns.Add("InputAddress1", typeof(string));
            table.Columns.Add("InputAddress2", typeof(string));
            table.Columns.Add("InputCity", typeof(string));
            table.Columns.Add("InputState", typeof(string));
            table.Columns.Add("InputZip", typeof(string));
            table.Columns.Add("JurorID", typeof(string));

            table.Columns.Add("PoolJurorID", typeof(string));

            table.Columns.Add("StandardizedAddress1", typeof(string));
            table.Columns.Add("StandardizedAddress2", typeof(string));
            table.Columns.Add("StandardizedCity", typeof(string));
            table.Columns.Add("StandardizedState", typeof(string));
            table.Columns.Add("StandardizedZip", typeof(string));
            table.Columns.Add("StandardizedUSPSFootNotes", typeof(string));

            table.Columns.Add("NCOAMatchName", typeof(string));
            table.Columns.Add("NCOAMatchAddress1", typeof(string));
            table.Columns.Add("NCOAMatchAddress2", typeof(string));
            table.Columns.Add("NCOAMatchCity", typeof(string));
            table.Columns.Add("NCOAMatchState", typeof(string));
            table.Columns.Add("NCOAMatchZip", typeof(string));
            table.Columns.Add("NCOAMatchCarrierRoute", typeof(string));
            table.Columns.Add("NCOAMatchBarcodeDigits", typeof(string));
            table.Columns.Add("NCOAMatchCOAFound", typeof(string));
            table.Columns.Add("NCOAReturnCode", typeof(string));
            table.Columns.Add("NCOAReturnCodeDesc", typeof(string));
            table.Columns.Add("NCOAExtendedReturnCodes", typeof(string));

            table.Columns.Add("DiagnosticsReliability", typeof(string));
            table.Columns.Add("DiagnosticsServiceFlags", typeof(string));
            table.Columns.Add("DiagnosticsDiscountCode", typeof(string));
            table.Columns.Add("DiagnosticsDiscountDescription", typeof(string));
            table.Columns.Add("DiagnosticsStatusCode", typeof(string));
            table.Columns.Add("DiagnosticsStatusDescription", typeof(string));

            table.Columns.Add("JobID", typeof(string));

            table.Columns.Add("ErrorType", typeof(string));
            table.Columns.Add("ErrorTypeCode", typeof(string));
            table.Columns.Add("ErrorDesc", typeof(string));
            table.Columns.Add("ErrorDescCode", typeof(string));
            table.Columns.Add("ErrorDescription", typeof(string));
            table.Columns.Add("AddressResultType", typeof(string));

            // An empty Addresses list yields a table with columns but no rows, which exports as a
            // header line only.
            foreach (AddressResult res in Addresses)
            {
                DataRow row = table.NewRow();
                row["InputName"] = res.InputAddress.Name;
                row["InputAddress1"] = res.InputAddress.Address1;
                row["InputAddress2"] = res.InputAddress.Address2;
                row["InputCity"] = res.InputAddress.City;
                row["InputState"] = res.InputAddress.State;
                row["InputZip"] = res.InputAddress.Zip;
                row["JurorID"] = res.InputAddress.JurorID;
                row["PoolJurorID"] = res.InputAddress.PoolJurorID;
                row["StandardizedAddress1"] = res.StandardizedAddress.Address1;
                row["StandardizedAddress2"] = res.StandardizedAddress.Address2;
                row["StandardizedCity"] = res.StandardizedAddress.City;
                row["StandardizedState"] = res.StandardizedAddress.State;
                row["StandardizedZip"] = res.StandardizedAddress.Zip;
                row["StandardizedUSPSFootNotes"] = res.StandardizedAddress.USPSFootnotes;
                row["NCOAMatchName"] = res.MatchedAddress.Name;
                row["NCOAMatchAddress1"] = res.MatchedAddress.Address1;
                row["NCOAMatchAddress2"] = res.MatchedAddress.Address2;
                row["NCOAMatchCity"] = res.MatchedAddress.City;
                row["NCOAMatchState"] = res.MatchedAddress.State;
                row["NCOAMatchZip"] = res.MatchedAddress.Zip;
                row["NCOAMatchCarrierRoute"] = res.MatchedAddress.CarrierRoute;
                row["NCOAMatchBarcodeDigits"] = res.MatchedAddress.BarcodeDigits;
                row["NCOAMatchCOAFound"] = res.MatchedAddress.COAFound;
                row["NCOAReturnCode"] = res.MatchedAddress.NCOAReturnCode;
                row["NCOAReturnCodeDesc"] = res.MatchedAddress.NCOAReturnCodeDesc;
                row["NCOAExtendedReturnCodes"] = res.MatchedAddress.ExtendedNCOAReturnCode;
                row["DiagnosticsReliability"] = res.DiagnosticsResult.Reliability;
                row["DiagnosticsServiceFlags"] = res.DiagnosticsResult.ServiceFlags;
                row["DiagnosticsDiscountCode"] = res.DiagnosticsResult.DiscountCode;
                row["DiagnosticsDiscountDescription"] = res.DiagnosticsResult.DiscountDescription;
                row["DiagnosticsStatusCode"] = res.DiagnosticsResult.StatusCode;
                row["DiagnosticsStatusDescription"] = res.DiagnosticsResult.StatusDescription;
                row["ErrorType"] = res.Error.Type;
                row["ErrorTypeCode"] = res.Error.TypeCode;
                row["ErrorDesc"] = res.Error.Desc;
                row["ErrorDescCode"] = res.Error.DescCode;
                // ErrorDescription is read before AddressResultType. This cell therefore shows
                // Error as it was before the category getter may fill in a description, and a
                // second export can show different text.
                row["ErrorDescription"] = res.ErrorDescription;
                row["AddressResultType"] = res.AddressResultType.ToString();
                row["JobID"] = JobID;
                table.Rows.Add(row);
            }

            return table;
        }

        public string ExportToCSVString()
        {
            var myDataTable = GetDataTable();
            var str = new StringBuilder();
            // GetDataTable adds its columns before any rows, so this test passes whenever it
            // returns.
            if (myDataTable.Columns.Count != 0)
            {
                // Each header name is wrapped in double quotes and followed by a comma, so every
                // line ends with a comma before CRLF, as in "InputName","InputAddress1",...,\r\n.
                foreach (DataColumn col in myDataTable.Columns)
                    str.Append("\"" + col.ColumnName + "\",");

                str.Append("\r\n");

                foreach (DataRow row in myDataTable.Rows)
                {
                    foreach (DataColumn col in myDataTable.Columns)
                    {
                        // A null field is stored in the row as DBNull, whose ToString is empty, so
                        // it exports as "".
                        str.Append("\"" + row[col].ToString() + "\",");
                    }
                    str.Append("\r\n");
                }
            }
            return str.ToString();
        }

        /// <summary>
        /// Builds the id from the week number, then the year, then jobKey, with no separators or
        /// padding. Week 5 therefore contributes "5", followed by the year digits and the key.
        /// Weeks start on Sunday, and week 1 is the one holding the first day of the year. Both
        /// numbers come from the current culture's calendar using local time, so the id depends on
        /// the machine's culture and clock.
        /// </summary>
        public static string CreateUniqueJobID(string jobKey)
        {
            var dtfi = System.Globalization.DateTimeFormatInfo.CurrentInfo;
            var cal = dtfi.Calendar;

            int currentWeek =
                cal.GetWeekOfYear(System.DateTime.Now,System.Globalization.CalendarWeekRule.FirstDay, System.DayOfWeek.Sunday);
            int currentYear = cal.GetYear(System.DateTime.Now);
            return currentWeek.ToString() + currentYear + jobKey;
        }
    }
}
