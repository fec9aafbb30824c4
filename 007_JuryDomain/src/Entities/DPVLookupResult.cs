/*
 * Carries one address-verification lookup: the address sent, the standardized address and coded
 * outcome fields returned in Result, and any failure in Error. An instance is started from an
 * AddressCheck, a Juror or a PoolJuror, each of which fills only the input fields and the matching
 * id; the remaining Result fields stay null until assigned. Result and Error are created in every
 * constructor so callers can write into them directly. The non-serialized section flattens Result
 * into a name/value DataTable and renders it as quoted CSV text.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Data;
using System.Diagnostics;

namespace Jury.Domain.Entities
{
    [DataContract]
    public class DPVLookupResult
    {
        /// <summary>
        /// Creates an empty Result and Error, so GetDPVResult can assign into them without null
        /// checks.
        /// </summary>
        public DPVLookupResult() 
        { 
            Result = new DPVResult();
            Error = new DPVError();
        }

        /// <summary>
        /// The choice between the NCOA-matched address and the entered address rests on
        /// NCOAMatchAddress1 alone. When it is not empty, all five NCOA fields are used even if
        /// some of them are blank. Only AddressCheckID is set, so JurorID and PoolJurorID stay 0.
        /// </summary>
        public static DPVLookupResult GetDPVResult(AddressCheck item)
        {
            DPVLookupResult result = new DPVLookupResult();
            result.AddressCheckID = item.Id;
            if (!item.NCOAMatchAddress1.IsEmpty())
            {
                result.Result.InputAddress1 = item.NCOAMatchAddress1;
                result.Result.InputAddress2 = item.NCOAMatchAddress2;
                result.Result.InputCity = item.NCOAMatchCity;
                result.Result.InputState = item.NCOAMatchState;
                result.Result.InputZip = item.NCOAMatchZip;
            }
            else
            {
                result.Result.InputAddress1 = item.InputAddress1;
                result.Result.InputAddress2 = item.InputAddress2;
                result.Result.InputCity = item.InputCity;
                result.Result.InputState = item.InputState;
                result.Result.InputZip = item.InputZip;
            }
            return result;
        }

        /// <summary>
        /// The first address line comes from NCOAAddress and the second is forced to an empty
        /// string. AddressCheckID stays 0.
        /// </summary>
        public DPVLookupResult(Juror juror)
        {
            Result = new DPVResult();
            Error = new DPVError();

            Result.JurorID = juror.Id;
            Result.InputAddress1 = juror.NCOAAddress;
            Result.InputAddress2 = "";
            Result.InputCity = juror.City;
            Result.InputState = juror.State;
            Result.InputZip = juror.Zip;
        }

        /// <summary>
        /// All address data is read through pj.Juror, so that reference must be loaded or a
        /// NullReferenceException is thrown. Both the pool juror id and the juror id are recorded.
        /// </summary>
        public DPVLookupResult(PoolJuror pj)
        {
            Result = new DPVResult();
            Error = new DPVError();

            Result.PoolJurorID = pj.Id;
            Result.JurorID = pj.Juror.Id;
            Result.InputAddress1 = pj.Juror.NCOAAddress;
            Result.InputAddress2 = "";
            Result.InputCity = pj.Juror.City;
            Result.InputState = pj.Juror.State;
            Result.InputZip = pj.Juror.Zip;
        }

        [DataMember]
        public long AddressCheckID { get; set; }

        [DataMember]
        public DPVResult Result { get; set; }

        [DataMember]
        public DPVError Error { get; set; }

        /// <summary>
        /// The Input fields hold the address as sent. The other fields receive the lookup's output.
        /// </summary>
        [DataContract]
        public class DPVResult
        {
            public DPVResult() { }

            [DataMember]
            public long PoolJurorID { get; set; }
            
            [DataMember]
            public long JurorID { get; set; } 

            [DataMember]
            public string InputAddress1 { get; set; }

            [DataMember]
            public string InputAddress2 { get; set; }

            [DataMember]
            public string InputCity { get; set; }
            
            [DataMember]
            public string InputState { get; set; }

            [DataMember]
            public string InputZip { get; set; }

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
            public string BarcodeDigits { get; set; }

            [DataMember]
            public string CarrierRoute { get; set; }

            [DataMember]
            public string CongressCode { get; set; }

            [DataMember]
            public string CountyCode { get; set; }

            [DataMember]
            public string CountyName { get; set; }

            [DataMember]
            public string FragmentHouse { get; set; }

            [DataMember]
            public string FragmentPreDir { get; set; }

            [DataMember]
            public string FragmentStreet { get; set; }

            [DataMember]
            public string FragmentSuffix { get; set; }

            [DataMember]
            public string FragmentPostDir { get; set; }

            [DataMember]
            public string FragmentUnit { get; set; }

            [DataMember]
            public string Fragment { get; set; }

            [DataMember]
            public string FragmentPMBPrefix { get; set; }

            [DataMember]
            public string FragmentPMBNumber { get; set; }

            [DataMember]
            public string DPV { get; set; }

            [DataMember]
            public string DPVDesc { get; set; }

            [DataMember]
            public string DPVNotes { get; set; }

            [DataMember]
            public string DPVNotesDesc { get; set; }

            [DataMember]
            public string Corrections { get; set; }

            [DataMember]
            public string CorrectionsDesc { get; set; }

            [DataMember]
            public string Debug { get; set; }
        }
        
        /// <summary>
        /// HasError is the flag callers test. Type, Desc and their codes describe the failure.
        /// </summary>
        [DataContract]
        public class DPVError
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
            /// Prefers the text DPVReturnCodes.ErrorDesc gives for this error and falls back to
            /// Desc when that is empty. It has no DataMember, so it is recomputed on each read.
            /// </summary>
            public string ErrorInfo { get { string functionError = DPVReturnCodes.ErrorDesc(this); if (functionError.IsEmpty()) { return Desc; } return functionError; } }
        }

        #region Not Serialized

        /// <summary>
        /// These read through Error, so they throw if Error has been set to null.
        /// </summary>
        public bool HasError { get { return this.Error.HasError; } }
        public string ErrorDescription { get { return this.Error.ErrorInfo; } }



        /// <summary>
        /// Produces one row per Result field in a fixed order, 33 rows in all. Field names are used
        /// as labels, except that Address1 and InputAddress1 appear as "Address" and
        /// "InputAddress". Null values are stored as DBNull and later print as empty strings.
        /// </summary>
        private DataTable GetDataTable()
        {
            var resultTable = new DataTable();
            resultTable.Columns.Add(new DataColumn("Output", typeof(string)));
            resultTable.Columns.Add(new DataColumn("Values", typeof(string)));

            resultTable.Rows.Add("JurorID", this.Result.JurorID);
            resultTable.Rows.Add("PoolJurorID", this.Result.PoolJurorID);
            resultTable.Rows.Add("InputAddress", this.Result.InputAddress1);
            resultTable.Rows.Add("InputAddress2", this.Result.InputAddress2);
            resultTable.Rows.Add("InputCity", this.Result.InputCity);
            resultTable.Rows.Add("InputState", this.Result.InputState);
            resultTable.Rows.Add("InputZip", this.Result.InputZip);
            resultTable.Rows.Add("Address", this.Result.Address1);
            resultTable.Rows.Add("Address2", this.Result.Address2);
            resultTable.Rows.Add("City", this.Result.City);
            resultTable.Rows.Add("State", this.Result.State);
            resultTable.Rows.Add("Zip", this.Result.Zip);
            resultTable.Rows.Add("BarcodeDigits", this.Result.BarcodeDigits);
            resultTable.Rows.Add("CarrierRoute", this.Result.CarrierRoute);
            resultTable.Rows.Add("CongressCode", this.Result.CongressCode);
            resultTable.Rows.Add("CountyCode", this.Result.CountyCode);
            resultTable.Rows.Add("CountyName", this.Result.CountyName);
            resultTable.Rows.Add("FragmentHouse", this.Result.FragmentHouse);
            resultTable.Rows.Add("FragmentPreDir", this.Result.FragmentPreDir);
            resultTable.Rows.Add("FragmentStreet", this.Result.FragmentStreet);
            resultTable.Rows.Add("FragmentSuffix", this.Result.FragmentSuffix);
            resultTable.Rows.Add("FragmentPostDir", this.Result.FragmentPostDir);
            resultTable.Rows.Add("FragmentUnit", this.Result.FragmentUnit);
            resultTable.Rows.Add("Fragment", this.Result.Fragment);
            resultTable.Rows.Add("FragmentPMBPrefix", this.Result.FragmentPMBPrefix);
            resultTable.Rows.Add("FragmentPMBNumber", this.Result.FragmentPMBNumber);
            resultTable.Rows.Add("DPV", this.Result.DPV);
            resultTable.Rows.Add("DPVDesc", this.Result.DPVDesc);
            resultTable.Rows.Add("DPVNotes", this.Result.DPVNotes);
            resultTable.Rows.Add("DPVNotesDesc", this.Result.DPVNotesDesc);
            resultTable.Rows.Add("Corrections", this.Result.Corrections);
            resultTable.Rows.Add("CorrectionsDesc", this.Result.CorrectionsDesc);
            resultTable.Rows.Add("Debug", this.Result.Debug);

            return resultTable;
        }

        /// <summary>
        /// Writes a header line with the two column names, then one line per row. Every field is
        /// wrapped in double quotes and followed by a comma, so each line ends with a trailing
        /// comma and CRLF. Example: JurorID 42 gives "JurorID","42", on its own line.
        /// </summary>
        public string ExportToCSVString()
        {
            DataTable resultTable = this.GetDataTable();
            
            StringBuilder resultSb = new StringBuilder();

            // GetDataTable always adds two columns, so this branch is taken.
            if (resultTable.Columns.Count > 0)
            {
                foreach (DataColumn c in resultTable.Columns)
                {
                    resultSb.Append("\"" + c.ColumnName + "\",");
                }
                resultSb.Append("\r\n");

                foreach (DataRow row in resultTable.Rows)
                {
                    foreach (DataColumn col in resultTable.Columns)
                    {
                        resultSb.Append("\"" + row[col].ToString() + "\",");
                    }
                    resultSb.Append("\r\n");
                }
            }

            return resultSb.ToString();
        }


        #endregion

    }
}
