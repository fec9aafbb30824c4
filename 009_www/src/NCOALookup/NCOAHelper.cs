/*
 * Builds clients for an NCOA lookup SOAP service and runs a sample batch through it, ending in a
 * CSV file. GetNCOAService makes a client for a given endpoint, with transport security only for
 * https addresses, long timeouts, raised size quotas and a bounded retry. Devguide.Test reads
 * comma-separated addresses from a file beside the assembly and sends them with a week-and-year
 * job ID and the license key, making a second attempt if the first fails. ProcessResponse then
 * routes a top-level error to ProcessError, or the per-address results to ProcessResults.
 * ProcessResults flattens them into a DataTable, renders it as quoted CSV and writes it to disk.
 */
using www.serviceobjects.com;
using Jury.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Text;

namespace NCOALookup {
	public class NCOAHelper {
		/// <summary>
		/// Returns a client bound to the given endpoint; the caller owns it and must dispose it.
		/// Each call builds a fresh binding, so changing the settings here does not affect clients
		/// made earlier.
		/// </summary>
		public static DOTSNCOALiveSoapClient GetNCOAService(string endpoint) {
			EndpointAddress address = new EndpointAddress(endpoint);
			System.ServiceModel.Channels.Binding binding;
			// Only an endpoint beginning with https gets Transport security; any other scheme,
			// such as http, gets an unsecured binding, which cannot carry an https address.
			if (endpoint.NullSafeTrimToLower().StartsWith("https"))
            {
                binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
            }
            else
            {
                binding = new BasicHttpBinding();
            }

			// Every timeout is 5 minutes. The casts below work because both branches create a
			// BasicHttpBinding. int.MaxValue lifts the message-size and reader quotas so a large
			// batch of addresses or results is not rejected for size.
			binding.CloseTimeout = new TimeSpan(0, 5, 0);
			binding.OpenTimeout = new TimeSpan(0, 5, 0);
			binding.ReceiveTimeout = new TimeSpan(0, 5, 0);
			binding.SendTimeout = new TimeSpan(0, 5, 0);
			((BasicHttpBinding)binding).MaxBufferPoolSize = int.MaxValue;
			((BasicHttpBinding)binding).MaxBufferSize = int.MaxValue;
			((BasicHttpBinding)binding).MaxReceivedMessageSize = int.MaxValue;
			((BasicHttpBinding)binding).ReaderQuotas.MaxArrayLength = int.MaxValue;
			((BasicHttpBinding)binding).ReaderQuotas.MaxBytesPerRead = int.MaxValue;
			((BasicHttpBinding)binding).ReaderQuotas.MaxDepth = int.MaxValue;
			((BasicHttpBinding)binding).ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
			((BasicHttpBinding)binding).ReaderQuotas.MaxStringContentLength = int.MaxValue;

			// Only a failure in the client constructor is retried. Trace: failures one to three
			// leave tryCount at 1, 2 and 3 and loop again; a fourth failure makes it 4, which
			// exceeds 3, so the exception is rethrown wrapped, after four attempts in all.
			int tryCount = 0;
			while (true)
			{
				try
				{
                    return new DOTSNCOALiveSoapClient(binding, address);
				}

				catch (Exception ex)
				{
					tryCount = tryCount + 1;
					if (tryCount > 3)
					{
						throw new Exception(ex.Message, ex);
					}
				}
			}
		}
    }
    public class Devguide {
        //Your License Key Here
        static string LICENSE_KEY = "ENTER_LICENSE_KEY";
        /// <summary>
        /// Directory of the running assembly, always ending in a backslash so a bare file name can
        /// be appended. For example, a directory of C:\app becomes C:\app\, and
        /// C:\app\addresstest.txt is then read.
        /// </summary>
        private string AppPath {
            get {
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (!path.EndsWith("\\")) {
                    path += "\\";
                }
                return path;
            }
        }

        
        /// <summary>
        /// Both calls use the parameterless client constructor, so the endpoint and binding come
        /// from the application configuration, not from GetNCOAService. The address list and job ID
        /// are built once and reused, so the second attempt sends the same batch under the same ID.
        /// </summary>
        private void Test() {
            NCOAAddressResponse result = null;
            string uniqueID = null;
            try {
                List<NCOAAddress> address = ReadInInputFile(AppPath + "addresstest.txt");
                //The reporting ID should be a unique value for your use comprised of alphanumeric characters.
                uniqueID = CreateUniqueJobID();
                try
                {
                    using (DOTSNCOALiveSoapClient client = new DOTSNCOALiveSoapClient())
                    {
                        client.InnerChannel.OperationTimeout = new TimeSpan(0, 0, 300000); //Increase timeout so that service has time to return result
                        result = client.RunNCOALive(address.ToArray(), uniqueID, LICENSE_KEY);
                        // A null result or an error with TypeCode "3" is turned into an exception
                        // on purpose, so that the catch below makes the second attempt. Other
                        // error codes are kept and are reported through ProcessResponse.
                        if (result == null || ((result.Error != null) && (result.Error.TypeCode == "3")))
                        {
                            throw new Exception("There was an error processing the result, retry with the backup endpoint");
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception here is swallowed. If the first call returned a TypeCode "3"
                    // error and this call then throws, result still holds that first error
                    // response and goes to ProcessError.
                    try
                    {
                        using (DOTSNCOALiveSoapClient client = new DOTSNCOALiveSoapClient())
                        {
                            client.InnerChannel.OperationTimeout = new TimeSpan(0, 0, 300000); //Increase timeout so that service has time to return result
                            result = client.RunNCOALive(address.ToArray(), uniqueID, LICENSE_KEY);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                // When both attempts threw, result is still null and nothing is processed or
                // written.
                if (result != null) {
                    ProcessResponse(result);
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// A null response is ignored. A top-level error takes precedence, so the result items are
        /// not exported when Error is set, even if some are present.
        /// </summary>
        private void ProcessResponse(NCOAAddressResponse response) {
            if(response != null) {
                if (response.Error != null) {
                    ProcessError(response.Error);
                } else {
                    ProcessResults(response.NCOAResultItem);
                }
            }
        }

        /// <summary>
        /// The column order added here is the column order of the CSV, and every column is a
        /// string.
        /// </summary>
        private void ProcessResults(NCOAResult[] NCOAResults) {
            DataTable results = new DataTable();
            results.Columns.Add("NameIn", typeof(string));
            results.Columns.Add("InputAddress1", typeof(string));
            results.Columns.Add("InputAddress2", typeof(string));
            results.Columns.Add("InputCity", typeof(string));
            results.Columns.Add("InputState", typeof(string));
            results.Columns.Add("InputZip", typeof(string));
            results.Columns.Add("CASSInputAddress1", typeof(string));
            results.Columns.Add("CASSInputAddress2", typeof(string));
            results.Columns.Add("CASSInputCity", typeof(string));
            results.Columns.Add("CASSInputState", typeof(string));
            results.Columns.Add("CASSInputZip", typeof(string));
            results.Columns.Add("USPSFootNotes", typeof(string));
            results.Columns.Add("NameMatch", typeof(string));
            results.Columns.Add("NCOAMatchAddress1", typeof(string));
            results.Columns.Add("NCOAMatchAddress2", typeof(string));
            results.Columns.Add("NCOAMatchCity", typeof(string));
            results.Columns.Add("NCOAMatchState", typeof(string));
            results.Columns.Add("NCOAMatchZip", typeof(string));
            results.Columns.Add("CarrierRoute", typeof(string));
            results.Columns.Add("BarcodeDigits", typeof(string));
            results.Columns.Add("COAFound", typeof(string));
            results.Columns.Add("NCOAReturnCode", typeof(string));
            results.Columns.Add("NCOAReturnCodeDesc", typeof(string));
            results.Columns.Add("ExtendedNCOAReturnCodes", typeof(string));
            results.Columns.Add("Reliability", typeof(string));
            results.Columns.Add("ServiceFlags", typeof(string));
            results.Columns.Add("DiscountCode", typeof(string));
            results.Columns.Add("DiscountDescription", typeof(string));
            results.Columns.Add("StatusCode", typeof(string));
            results.Columns.Add("StatusDescription", typeof(string));
            results.Columns.Add("JobID", typeof(string));
            results.Columns.Add("ErrorType", typeof(string));
            results.Columns.Add("ErrorTypeCode", typeof(string));
            results.Columns.Add("ErrorDesc", typeof(string));
            results.Columns.Add("ErrorDescCode", typeof(string));
             
            // One row per result, in array order. A null array makes the foreach throw a
            // NullReferenceException.
            foreach (var nr in NCOAResults){
                DataRow dr = results.NewRow();
                //first see if we have an error in this results
                if (nr.Error != null){
                    dr["ErrorType"] = nr.Error.Type;
                    dr["ErrorTypeCode"] = nr.Error.TypeCode;
                    dr["ErrorDesc"] = nr.Error.Desc;
                    dr["ErrorDescCode"] = nr.Error.DescCode;
                } else {
                    dr["NameIn"] = nr.NameIn;
                    dr["InputAddress1"] = nr.RawInputAddress.Address;
                    dr["InputAddress2"] = nr.RawInputAddress.Address2;
                    dr["InputCity"] = nr.RawInputAddress.City;
                    dr["InputState"] = nr.RawInputAddress.State;
                    dr["InputZip"] = nr.RawInputAddress.Zip;
                    dr["CASSInputAddress1"] = nr.CASSInputAddress.Address;
                    dr["CASSInputAddress2"] = nr.CASSInputAddress.Address2;
                    dr["CASSInputCity"] = nr.CASSInputAddress.City;
                    dr["CASSInputState"] = nr.CASSInputAddress.State;
                    dr["CASSInputZip"] = nr.CASSInputAddress.Zip;
                    dr["USPSFootNotes"] = nr.CASSInputAddress.USPSFootnotes;
                    dr["NameMatch"] = nr.NCOAMatch.NameMatch;
                    dr["NCOAMatchAddress1"] = nr.NCOAMatch.Address;
                    dr["NCOAMatchAddress2"] = nr.NCOAMatch.Address2;
                    dr["NCOAMatchCity"] = nr.NCOAMatch.City;
                    dr["NCOAMatchState"] = nr.NCOAMatch.State;
                    dr["NCOAMatchZip"] = nr.NCOAMatch.Zip;
                    dr["CarrierRoute"] = nr.NCOAMatch.CarrierRoute;
                    dr["BarcodeDigits"] = nr.NCOAMatch.BarcodeDigits;
                    dr["COAFound"] = nr.NCOAMatch.COAFound;
                    dr["NCOAReturnCode"] = nr.NCOAMatch.NCOAReturnCode;
                    dr["NCOAReturnCodeDesc"] = nr.NCOAMatch.NCOAReturnCodeDesc;
                    dr["ExtendedNCOAReturnCodes"] = nr.NCOAMatch.ExtendedNCOAReturnCode;
                    dr["Reliability"] = nr.Diagnostics.Reliability;
                    dr["ServiceFlags"] = nr.Diagnostics.ServiceFlags;
                    dr["DiscountCode"] = nr.Diagnostics.DiscountCode;
                    dr["DiscountDescription"] = nr.Diagnostics.DiscountDescription;
                    dr["StatusCode"] = nr.Diagnostics.StatusCode;
                    dr["StatusDescription"] = nr.Diagnostics.StatusDescription;
                    dr["JobID"] = nr.JobId;
                }
                results.Rows.Add(dr);
            }

            // The whole table is built in memory before anything is written, so a failure in the
            // loop leaves no file.
            string csv = ExportToCSVFile(results);
            writetoCSV(csv);
        }

        private void ProcessError(Error error) {
            
        }

        /// <summary>
        /// Concatenates the week of the year with the calendar year, with no separator. Weeks start
        /// on Sunday, and week 1 is the one holding January 1. For example, week 12 gives "12"
        /// followed by the year digits. The ID therefore stays the same for every run in the same
        /// week.
        /// </summary>
        private string CreateUniqueJobID() {
            var dfi = DateTimeFormatInfo.CurrentInfo;
            var cal = dfi.Calendar;

            var week = cal.GetWeekOfYear(DateTime.Now, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
            var year = cal.GetYear(DateTime.Now);

            return week.ToString() + year.ToString();
        }



        /// <summary>
        /// Each line must hold at least six comma-separated fields, in the order Name, Address,
        /// Address2, City, State, Zip. Any extra fields are ignored. An empty field, as in "N,1
        /// Main St,,Town,ST,00000", gives an empty Address2. A line with fewer than six fields,
        /// including a blank line, throws an IndexOutOfRangeException. A comma inside a value
        /// shifts every later field by one.
        /// </summary>
        private List<NCOAAddress> ReadInInputFile(string FileName) {
            try {
                List<NCOAAddress> addresses = new List<NCOAAddress>();
                string[] ss = System.IO.File.ReadAllLines(FileName);
                foreach (string s in ss) {
                    string[] results = s.Split(',');
                    NCOAAddress address = new NCOAAddress();

                    address.Name = results[0];
                    address.Address = results[1];
                    address.Address2 = results[2];
                    address.City = results[3];
                    address.State = results[4];
                    address.Zip = results[5];
                    addresses.Add(address);
                }


                return addresses;
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Writes a header row and then one line per row. Each value is wrapped in double quotes
        /// and followed by a comma, so every line ends with a trailing comma and a CRLF. A value is
        /// written as it stands, with no escaping of quotes inside it. A table with no columns
        /// yields an empty string.
        /// </summary>
        private static string ExportToCSVFile(DataTable dtTable) {
            StringBuilder strbldrOutputCSV = new StringBuilder();
            if (dtTable.Columns.Count != 0) {
                //Handling Column Headings
                foreach (DataColumn col in dtTable.Columns) {
                    strbldrOutputCSV.Append("\"" + col.ColumnName + "\",");
                    
                }

                strbldrOutputCSV.Append("\r\n"); //Inserting New Line

                //Handling Rows
                foreach (DataRow row in dtTable.Rows) {
                    foreach (DataColumn col in dtTable.Columns) {
                        strbldrOutputCSV.Append("\"" + row[col].ToString() + "\",");
                    }
                    strbldrOutputCSV.Append("\r\n"); //Inserting New Line
                }
            }

           return strbldrOutputCSV.ToString();
        }


        /// <summary>
        /// WriteAllText replaces any file already at that path, and the path is then handed to
        /// Process.Start.
        /// </summary>
        private void writetoCSV(string csv)
        {
            File.WriteAllText(@"c:\text.csv", csv);
            // If you want to open the file
            System.Diagnostics.Process.Start(@"c:\text.csv");
        }
    }
}
