/*
 * Calls address-verification SOAP services and copies their replies into result objects.
 * AddressValidator is the entry point: ValidateDPVAddress checks one address and ValidateAddresses
 * sends a batch to the move-lookup service. Each of them first applies the process-wide TLS
 * setting from configuration and lets an app setting replace the endpoint. Each then makes one
 * call, makes a second call if the first throws or returns null or a type "3" error, and maps the
 * reply field by field, turning exceptions raised inside into the local error code 888999 on the
 * result passed in. The code lookups turn short codes into text, and DPVHelper builds the HTTP
 * binding for the single-address client. DevGuidDPV and DevGuideBMDPV call the same service
 * through primary and backup configured endpoints and lay reply fields out as name/value table
 * rows.
 */
using Jury.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using www.serviceobjects.com;



namespace NCOALookup
{
    /// <summary>
    /// Stateless static entry points; every validation method takes a result object, fills it in
    /// place and returns that same instance.
    /// </summary>
    public class AddressValidator
    {
        /// <summary>
        /// Maps the one-character SOProtocol app setting onto ServicePointManager.SecurityProtocol,
        /// which is static and so governs every later outbound connection in the process, not just
        /// these calls. Values of any other length, such as "12", and the character '0' or anything
        /// outside '1' to '5', leave the setting as it is.
        /// </summary>
        private static void UpdateTLSProtocal()
        {
            
            string proto = ConfigurationManager.AppSettings["SOProtocol"];
            string normProto = proto.NullSafeTrim();

           if(normProto != null && normProto.Length == 1)
            {
                switch(normProto[0])
                {
                    case '0':
                        break;
                    case '1':
                        // '1' and '2' replace the whole set with a single protocol version,
                        // dropping anything enabled before.
                        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls11;
                        break;
                    case '2':
                        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                        break;
                    case '3':
                        // '3' replaces the set with exactly TLS 1.1 and TLS 1.2.
                        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                        break;
                    case '4':
                        // '4' adds TLS 1.1 and 1.2 to whatever is already enabled; since OR is
                        // idempotent, running this on every call gives the same value after the
                        // first.
                        System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                        break;
                    case '5':
                        // '5' removes SSL 3, TLS 1.0 (the enum's Tls member) and TLS 1.1 one flag
                        // at a time while keeping all others; for example Tls|Tls11|Tls12 ends as
                        // Tls12 alone.
                        System.Net.ServicePointManager.SecurityProtocol &= ~System.Net.SecurityProtocolType.Ssl3;
                        System.Net.ServicePointManager.SecurityProtocol &= ~System.Net.SecurityProtocolType.Tls;
                        System.Net.ServicePointManager.SecurityProtocol &= ~System.Net.SecurityProtocolType.Tls11;
                        break;
                    default:
                        break;
                }
            }
        }
         
        /// <summary>
        /// Verifies the single address held in result.Result against the DPV operation and writes
        /// the reply back into the same object. The endpoint argument is only a default: a
        /// non-empty DPVEndpoint app setting replaces it. Service errors are copied into
        /// result.Error, while failures raised on this side are recorded there with code 888999.
        /// </summary>
        public static DPVLookupResult ValidateDPVAddress(DPVLookupResult result, string endpoint, string licensekey, string jobkey)
        {
            // Declared outside both tries so the reply from either attempt, including a
            // first-attempt error reply, is still visible after the retry block.
            DPVAddressResponse response = null;
            try
            {

                // Runs before the client is built so the protocol choice is already in force when
                // the channel connects.
                UpdateTLSProtocal();

                // The setting is reread on every call and wins over the endpoint argument whenever
                // it is non-empty.
                string newerEndpoint = ConfigurationManager.AppSettings["DPVEndpoint"].NullSafeTrim();
                if (!newerEndpoint.IsEmpty())
                {
                    endpoint = newerEndpoint;
                }

                try
                {
                    // GetDPVService builds a client whose binding depends on the URL scheme; the
                    // using block disposes it once the call returns or throws.
                    using (var soap = DPVHelper.GetDPVService(endpoint))
                    {
                        
                            // The constructor is (hours, minutes, seconds), so this is 300000
                            // seconds, about 83 hours, set on this client before the call.
                            soap.InnerChannel.OperationTimeout = new TimeSpan(0, 0, 300000);
                            response = soap.ValidateAddressWithDPV(result.Result.InputAddress1, result.Result.InputAddress2,
                            result.Result.InputCity, result.Result.InputState, result.Result.InputZip, licensekey);
                            // A null reply or a type "3" error is turned into an exception so
                            // control moves to the second attempt; any other error type is kept
                            // and later handed to ProcessDPVResponse.
                            if (response == null || (response.Error != null && response.Error.TypeCode == "3")) // Server Internal Error Response
                            {
                               throw new Exception("There was an error processing the result, retry with the backup endpoint");
                            }
                            
                    }
                }
                catch (Exception)
                {
                    // The second attempt uses the same endpoint and sends the same Input fields.
                    try
                    {
                        // The second reply is accepted as it is, with no check for null or error
                        // type.
                        using (var soap = DPVHelper.GetDPVService(endpoint))
                        {
                            soap.InnerChannel.OperationTimeout = new TimeSpan(0, 0, 300000);
                            response = soap.ValidateAddressWithDPV(result.Result.InputAddress1, result.Result.InputAddress2,
                            result.Result.InputCity, result.Result.InputState, result.Result.InputZip, licensekey);
                        }
                    }
                    catch (Exception ex)
                    {
                        // If the first call had returned a type "3" reply, response still holds
                        // it, so ProcessDPVResponse below overwrites these fields with the
                        // service's own error; if response is still null, the generic message
                        // below replaces this description.
                        result.Error.HasError = true;
                        result.Error.TypeCode = "888999";
                        result.Error.Desc = ex.ToString();
                    }
                }

                // Any reply, error replies included, goes through ProcessDPVResponse; an exception
                // there, such as one from a missing DPVAddress, is caught by the outer handler.
                if (response != null)
                {
                    ProcessDPVResponse(response, result);
                }
                else
                {
                    result.Error.HasError = true;
                    // The same 888999 code marks both thrown failures and a missing reply, so
                    // callers can tell them apart only by Desc.
                    result.Error.TypeCode = "888999";
                    result.Error.Desc = @"Error getting a response from the NCOA Live service.";
                }
            }
            catch (Exception ex)
            {
                // Covers configuration reading, the TLS update and response mapping; ex.ToString
                // puts the full exception text, stack trace included, into the description.
                result.Error.HasError = true;
                result.Error.TypeCode = "888999";
                result.Error.Desc = ex.ToString();

            }
            return result;
        }

        /// <summary>
        /// Sends every entry of result.Addresses to the NCOA Live batch operation as one request
        /// and fills each entry from the matching item of the reply. A non-empty NCOAEndpoint
        /// setting overrides endpoint, and jobkey seeds the job identifier sent with the batch. As
        /// in ValidateDPVAddress, failures come back through result.Error with code 888999 rather
        /// than being thrown.
        /// </summary>
        public static AddressLookupResult ValidateAddresses(AddressLookupResult result, string endpoint, string licensekey, string jobkey)
        {
            NCOAAddressResponse response = null;
            // Kept outside the try so the same job id goes to both the first call and the backup
            // call.
            string jobID = null;


            try
            {
                UpdateTLSProtocal();

                // Reread on every call; a non-empty value replaces the endpoint argument.
                var newerEndpoint = ConfigurationManager.AppSettings["NCOAEndpoint"].NullSafeTrim();
                if (!newerEndpoint.IsEmpty())
                {
                    endpoint = newerEndpoint;
                }

                List<NCOAAddress> addresses = new List<NCOAAddress>();
                // The request array keeps the order of result.Addresses, and ProcessResponse
                // relies on that order to pair reply items back to entries by position.
                result.Addresses.ForEach(t => { addresses.Add(GetNCOAAddress(t)); });

                // Created once before any call, so the backup call reuses the identical id rather
                // than generating a new one.
                jobID = AddressLookupResult.CreateUniqueJobID(jobkey);


                try
                {
                    // The client is built for the chosen endpoint, and the using block disposes it
                    // afterwards.
                    using (var soap = NCOAHelper.GetNCOAService(endpoint))
                    {
                        soap.InnerChannel.OperationTimeout = new TimeSpan(0, 0, 300000);
                        response = soap.RunNCOALive(addresses.ToArray(), jobID, licensekey);
                        // Null or type "3" replies raise so the backup below is tried; other error
                        // replies pass straight through to ProcessResponse.
                        if (response == null || (response.Error != null && response.Error.TypeCode == "3")) // Server Internal Error Response
                        {
                            throw new Exception("There was an error processing the result, retry with the backup endpoint");
                        }
                    }
                }
                catch (Exception)
                {
                    // something happened with first serivce so use the backup
                    try
                    {
                        // The parameterless generated client takes its binding and address from
                        // the client configuration rather than from endpoint, so this call can
                        // reach a different service address.
                        using (var soap = new DOTSNCOALiveSoapClient())
                        {
                            soap.InnerChannel.OperationTimeout = new TimeSpan(0, 0, 300000);
                            response = soap.RunNCOALive(addresses.ToArray(), jobID, licensekey);
                        }
                    }
                    catch (Exception ex)
                    {
                        // If the first reply was a type "3" error, response still holds it and
                        // ProcessResponse below replaces these fields with that reply's error.
                        result.Error.HasError = true;
                        result.Error.TypeCode = "888999";
                        result.Error.Desc = ex.ToString();
                    }
                }

                // An exception inside ProcessResponse, such as a null item array or more items
                // than inputs, is caught by the outer handler and reported as 888999.
                if (response != null)
                {
                    ProcessResponse(response, result);
                }
                else
                {
                    result.Error.HasError = true;
                    result.Error.TypeCode = "888999";
                    result.Error.Desc = @"Error getting a response from the NCOA Live service.";
                }
            }
            catch (Exception ex)
            {
                // Also covers the input mapping above, for example an entry whose InputAddress is
                // null.
                result.Error.HasError = true;
                result.Error.TypeCode = "888999";
                result.Error.Desc = ex.ToString();

            }
            return result;
        }

        /// <summary>
        /// Copies only the six input fields the batch request carries; the standardized, matched
        /// and diagnostic parts of the entry are not sent.
        /// </summary>
        private static NCOAAddress GetNCOAAddress(AddressLookupResult.AddressResult ad)
        {
            var addr = new NCOAAddress()
            {
                Name = ad.InputAddress.Name,
                Address = ad.InputAddress.Address1,
                Address2 = ad.InputAddress.Address2,
                City = ad.InputAddress.City,
                State = ad.InputAddress.State,
                Zip = ad.InputAddress.Zip
            };
            return addr;
        }
        
        /// <summary>
        /// Either copies the error fields and sets HasError, or copies every DPVAddress field into
        /// result.Result; the branches are exclusive, so a success reply leaves result.Error as the
        /// caller passed it. A null response changes nothing.
        /// </summary>
        private static void ProcessDPVResponse(DPVAddressResponse response, DPVLookupResult result)
        {
            if (response != null)
            {
                if (response.Error != null)
                {
                    result.Error.HasError = true;
                    result.Error.Desc = response.Error.Desc;
                    result.Error.DescCode = response.Error.DescCode;
                    result.Error.Type = response.Error.Type;
                    result.Error.TypeCode = response.Error.TypeCode;
                }
                else
                {
                    // Expects DPVAddress to be present when Error is null; if it is null the next
                    // line throws and the caller's outer handler records it.
                    var addr = response.DPVAddress;
                    result.Result.Address1 = addr.Address;
                    result.Result.Address2 = addr.Address2;
                    result.Result.City = addr.City;
                    result.Result.State = addr.State;
                    result.Result.Zip = addr.Zip;
                    result.Result.BarcodeDigits = addr.BarcodeDigits;
                    result.Result.CarrierRoute = addr.CarrierRoute;
                    result.Result.CongressCode = addr.CongressCode;
                    result.Result.CountyCode = addr.CountyCode;
                    result.Result.CountyName = addr.CountyName;
                    result.Result.FragmentHouse = addr.FragmentHouse;
                    result.Result.FragmentPreDir = addr.FragmentPreDir;
                    result.Result.FragmentStreet = addr.FragmentStreet;
                    result.Result.FragmentSuffix = addr.FragmentSuffix;
                    result.Result.FragmentPostDir = addr.FragmentPostDir;
                    result.Result.FragmentUnit = addr.FragmentUnit;
                    result.Result.Fragment = addr.Fragment;
                    result.Result.FragmentPMBPrefix = addr.FragmentPMBPrefix;
                    result.Result.FragmentPMBNumber = addr.FragmentPMBNumber;
                    result.Result.DPV = addr.DPV;
                    result.Result.DPVDesc = addr.DPVDesc;
                    result.Result.DPVNotes = addr.DPVNotes;
                    result.Result.DPVNotesDesc = addr.DPVNotesDesc;
                    result.Result.Corrections = addr.Corrections;
                    result.Result.CorrectionsDesc = addr.CorrectionsDesc;
                    result.Result.Debug = addr.Debug;
                }
            }
        }

        /// <summary>
        /// Pairs reply items with result.Addresses by position: item 0 fills Addresses[0], item 1
        /// fills Addresses[1], and so on. A reply-level error is copied onto result.Error and no
        /// item is read. For each item, HasError is set, and then either the item's error fields or
        /// its standardized, matched and diagnostic fields are copied, never both.
        /// </summary>
        private static void ProcessResponse(NCOAAddressResponse response, AddressLookupResult result)
        {
            if (response != null)
            {
                if (response.Error != null)
                {
                    result.Error.HasError = true;
                    result.Error.Desc = response.Error.Desc;
                    result.Error.DescCode = response.Error.DescCode;
                    result.Error.Type = response.Error.Type;
                    result.Error.TypeCode = response.Error.TypeCode;
                }
                else
                {
                    // Shared cursor into result.Addresses; it advances once per reply item
                    // whichever branch ran.
                    int index = 0;
                    foreach (NCOAResult rs in response.NCOAResultItem)
                    {
                        // Assigned inside the loop, so an empty item array leaves result.JobID
                        // untouched.
                        result.JobID = response.JobId;
                        // Set explicitly for every item, so the flag reflects this reply whatever
                        // value the entry held before.
                        result.Addresses[index].Error.HasError = (rs.Error == null ? false : true);

                        if (rs.Error != null)
                        {
                            result.Addresses[index].Error.Desc = rs.Error.Desc;
                            result.Addresses[index].Error.DescCode = rs.Error.DescCode;
                            result.Addresses[index].Error.Type = rs.Error.Type;
                            result.Addresses[index].Error.TypeCode = rs.Error.TypeCode;
                        }
                        else
                        {
                            // A successful item is expected to carry CASSInputAddress, NCOAMatch
                            // and Diagnostics; if one is null this throws, the loop stops and
                            // later entries stay unfilled.
                            result.Addresses[index].StandardizedAddress.Address1 = rs.CASSInputAddress.Address;
                            result.Addresses[index].StandardizedAddress.Address2 = rs.CASSInputAddress.Address2;
                            result.Addresses[index].StandardizedAddress.City = rs.CASSInputAddress.City;
                            result.Addresses[index].StandardizedAddress.State = rs.CASSInputAddress.State;
                            result.Addresses[index].StandardizedAddress.Zip = rs.CASSInputAddress.Zip;
                            result.Addresses[index].StandardizedAddress.USPSFootnotes = rs.CASSInputAddress.USPSFootnotes;

                            // The reply's NameMatch goes into the Name field of the matched
                            // address.
                            result.Addresses[index].MatchedAddress.Name = rs.NCOAMatch.NameMatch;
                            result.Addresses[index].MatchedAddress.Address1 = rs.NCOAMatch.Address;
                            result.Addresses[index].MatchedAddress.Address2 = rs.NCOAMatch.Address2;
                            result.Addresses[index].MatchedAddress.City = rs.NCOAMatch.City;
                            result.Addresses[index].MatchedAddress.State = rs.NCOAMatch.State;
                            result.Addresses[index].MatchedAddress.Zip = rs.NCOAMatch.Zip;
                            result.Addresses[index].MatchedAddress.CarrierRoute = rs.NCOAMatch.CarrierRoute;
                            result.Addresses[index].MatchedAddress.BarcodeDigits = rs.NCOAMatch.BarcodeDigits;
                            result.Addresses[index].MatchedAddress.COAFound = rs.NCOAMatch.COAFound;
                            result.Addresses[index].MatchedAddress.NCOAReturnCode = rs.NCOAMatch.NCOAReturnCode;
                            result.Addresses[index].MatchedAddress.NCOAReturnCodeDesc = rs.NCOAMatch.NCOAReturnCodeDesc;
                            result.Addresses[index].MatchedAddress.ExtendedNCOAReturnCode = rs.NCOAMatch.ExtendedNCOAReturnCode;

                            result.Addresses[index].DiagnosticsResult.Reliability = rs.Diagnostics.Reliability;
                            result.Addresses[index].DiagnosticsResult.ServiceFlags = rs.Diagnostics.ServiceFlags;
                            result.Addresses[index].DiagnosticsResult.DiscountCode = rs.Diagnostics.DiscountCode;
                            result.Addresses[index].DiagnosticsResult.DiscountDescription = rs.Diagnostics.DiscountDescription;
                            result.Addresses[index].DiagnosticsResult.StatusCode = rs.Diagnostics.StatusCode;
                            result.Addresses[index].DiagnosticsResult.StatusDescription = rs.Diagnostics.StatusDescription;
                        }
                        // With 3 inputs and 4 reply items, the fourth pass indexes Addresses[3]
                        // and throws ArgumentOutOfRangeException; with fewer items than inputs,
                        // the trailing entries keep their previous values.
                        index++;
                    }
                }
            }
        }

        #region Utility Methods

        /// <summary>
        /// Translates a discount code into a label. Input is normalized first: null becomes empty,
        /// spaces are trimmed and letters uppercased, so " 1 " gives "Automation". Code "4" and any
        /// unlisted value, the empty string included, both give "Unknown".
        /// </summary>
        public static string DiscountCode(string code)
        {
            switch ((code ?? "").Trim().ToUpper())
            {
                case "1":
                    return "Automation";
                case "2":
                    return "Presort";
                case "3":
                    return "None";
                case "4":
                    return "Unknown";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Uses the same normalization as DiscountCode; only the digits 2 through 8 have
        /// descriptions, so "1", "9" or null all return "Unknown".
        /// </summary>
        public static string StatusCode(string code)
        {
            switch ((code ?? "").Trim().ToUpper())
            {
                case "2":
                    return "Address not deliverable";
                case "3":
                    return "Address may not be deliverable";
                case "4":
                    return "Address matched and is deliverable, but is vacant";
                case "5":
                    return "Recipient moved without providing a forwarding address";
                case "6":
                    return "Mail being returned for non-specified reasons";
                case "7":
                    return "Address matched and is deliverable";
                case "8":
                    return "Address matched, COA forwarding address found";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Accepts both one- and two-digit forms for codes 0 to 9, so "7" and "07" give the same
        /// text, while codes 10 and above must be two digits. Uppercasing lets a lowercase "a"
        /// match the forwarding case. Unlisted codes such as "21" fall to the default text.
        /// </summary>
        public static string NCOAReturnCode(string code)
        {
            switch ((code ?? "").Trim().ToUpper())
            {
                case "A":
                    return "COA match was found with a forwarding address.";
                case "00":
                case "0":
                    return "No COA match was found with given input name, address and matching logic.";
                case "01":
                case "1":
                    return "Match found, but new address outside USPS delivery area - a new address cannot be provided.";
                case "02":
                case "2":
                    return "Match found, but the new address was not provided to the USPS - a new address cannot be provided.";
                case "03":
                case "3":
                    return "Match found, but the new address was not provided to the USPS - a new address cannot be provided.";
                case "04":
                case "4":
                    return "A COA was found utilizing the last name and address but the input did not contain a secondary number and the COA contained a secondary number.";
                case "05":
                case "5":
                    return "The DPBC represents more than one address - the new address cannot be provided.";
                case "06":
                case "6":
                    return "More than one COA and the middle names or initials on the COA's are different - new address cannot be provided due to unresolved conflict.";
                case "07":
                case "7":
                    return "More than one COA exists and the genders on the COA's are different - new address cannot be provided due to unresolved conflict.";
                case "08":
                case "8":
                    return "More than one COA exists with differences in the new address - new address cannot be provided due to unresolved conflict.";
                case "09":
                case "9":
                    return "Family COA with high-rise address ZIP+4 coded to building default - individual name information required for match missing or not match COA.";
                case "10":
                    return "Family COA with Rural Route or Highway Contract address ZIP+4 coded to a route default - individual name information required for match missing or not match COA.";
                case "11":
                    return "Individual name information on the COA is insufficient to allow a match.";
                case "12":
                    return "Input middle name information does not match COA middle name information. - match not allowed - new address cannot be provided.";
                case "13":
                    return "Input gender information does not match COA gender information - match not allowed - new address cannot be provided.";
                case "14":
                    return "Address could not be converted to a deliverable address - the new address could not be provided.";
                case "15":
                    return "The input does not contain a first name or contains initials only - the individual name information required to make match was missing from input.";
                case "16":
                    return "Either there is conflicting secondary information or input had secondary information and matched to a family record without secondary information.";
                case "17":
                    return "Input name is different or not sufficient enough to produce a match.";
                case "18":
                    return "The input record matched to a family record from a General Delivery address - this address type requires an individual name matching to obtain a match.";
                case "19":
                    return "The new address not ZIP+4 coded or new address primary number, not DPV confirmable - the new address could not be provided.";
                case "20":
                    return "Conflicting directions after re-chaining - multiple COA's exist but contain different new addresses.";
                case "66":
                    return "COA is pending deletion from the master file.";
                case "91":
                    return "Matched to an individual COA - the COA contained a secondary number and the input did not contain a secondary number - a new address is provided.";
                case "92":
                    return "Matched to an individual COA - the input contained a secondary number and the COA did not contain a secondary number - a new address is provided.";
                default:
                    return "Unkown";
            }
        }

        /// <summary>
        /// Knows two footnote codes; matching happens after trimming and uppercasing, so "aa" maps
        /// like "AA".
        /// </summary>
        public static string USPSFootnoteCodes(string code)
        {
            switch ((code ?? "").Trim().ToUpper())
            {
                case "AA":
                    return "Input Address Matched to the ZIP+4 file";
                case "A1":
                    return "Input Address Not Matched to the ZIP+4 file";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Normalizes the same way and expects a single two-character code, so a string holding
        /// several codes together, such as "AABB", returns "Unknown".
        /// </summary>
        public static string DPVValidationFootnotes(string code)
        {
            switch ((code ?? "").Trim().ToUpper())
            {
                case "BB":
                    return "Input Address Matched to DPV (all components)";
                case "CC":
                    return "Primary number matched to DPV, but secondary number not matched";
                case "N1":
                    return "Primary Number Matched to DPV but Address Missing Secondary Number";
                case "M1":
                    return "Primary number missing";
                case "M3":
                    return "Non-postal Primary number invalid";
                case "P1":
                    return "Input Address RR or HC Box number Missing";
                case "P3":
                    return "Address PO, RR, or HC Box number Invalid";
                case "F1":
                    return "Input Address Matched to a Military Address";
                case "G1":
                    return "Input Address Matched to a General Delivery Address";
                case "U1":
                    return "Input Address Matched to a Unique ZIP Code";
                default:
                    return "Unknown";
            }
        }

        #endregion
    }

    /// <summary>
    /// Page-style class that validates one address through AddressValidation3Client, using a
    /// primary and a backup configured endpoint, and lays the reply out as name/value DataTable
    /// rows.
    /// </summary>
    class DevGuidDPV
    {
        //Refer to the configuration file for Primary and Backup URLs and the default timeout value
        private static string WEB_SERVICE_PRIMARY_URL;
        private static string WEB_SERVICE_BACKUP_URL;
        /// <summary>
        /// Read as a number of seconds for OperationTimeout on both the primary and backup clients;
        /// being static, it is shared by every instance.
        /// </summary>
        private static int WEB_SERVICE_REQUEST_TIMEOUT;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs one validation with empty inputs and maps the reply; any exception from either step
        /// is swallowed, so nothing reaches the caller.
        /// </summary>
        private void Imagebutton1_Click()
        {
            try
            {
                DPVAddressResponse parmsResp = validateAddress("", "", "", "", "", "");
                ProcessResponse(parmsResp);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Calls the primary configured endpoint and falls back once to the backup configured
        /// endpoint when the primary throws, returns null or returns a type "3" error. The backup's
        /// reply is returned unchecked, and a backup failure is rethrown to the caller.
        /// </summary>
        private DPVAddressResponse validateAddress(string inputAddress, string inputAddress2, string inputCity, string inputState, string inputZip, string inputLicenseKey)
        {
            AddressValidation3Client ws = null;
            AddressValidation3Client wsBackup = null;
            DPVAddressResponse result = null;

            try
            {
                // This version of the constructor points to the Web.Config setting for the Primary URL
                ws = new AddressValidation3Client("DOTSAV3");
                // This overload is (days, hours, minutes, seconds), so the field supplies the
                // seconds.
                ws.InnerChannel.OperationTimeout = new TimeSpan(0, 0, 0, WEB_SERVICE_REQUEST_TIMEOUT);

                result = ws.ValidateAddressWithDPV(inputAddress, inputAddress2, inputCity, inputState, inputZip, inputLicenseKey);

                if (result == null || (result.Error != null && result.Error.TypeCode == "3")) // Server Internal Error Response
                {
                    // Thrown only to divert control into the backup branch; the primary client is
                    // still closed by the outer finally.
                    throw new Exception();
                }
                return result;
            }
            catch (Exception e)
            {
                try
                {
                    wsBackup = new AddressValidation3Client("DOTSAV3BACKUP");
                    wsBackup.InnerChannel.OperationTimeout = new TimeSpan(0, 0, 0, WEB_SERVICE_REQUEST_TIMEOUT);
                    result = wsBackup.ValidateAddressWithDPV(inputAddress, inputAddress2, inputCity, inputState, inputZip, inputLicenseKey);
                    return result;
                }
                catch (Exception be)
                {
                    // Rethrows the backup failure; the primary's exception is not passed on.
                    throw be;
                }
                finally
                {
                    // The inner finally closes the backup client first, and the outer finally then
                    // closes the primary, on every path including the early returns.
                    if (wsBackup != null)
                        wsBackup.Close();
                }
            }
            finally
            {
                // Runs after the catch block as well, so a successful backup return still closes
                // the primary client.
                if (ws != null)
                    ws.Close();
            }
        }

        /// <summary>
        /// Routes an error reply to ProcessErrorResult and any other reply to
        /// ProcessDPVAddressResult; a null response throws NullReferenceException, which is
        /// rethrown.
        /// </summary>
        private void ProcessResponse(DPVAddressResponse response)
        {
            try
            {
                if (response.Error != null)
                    ProcessErrorResult(response.Error);
                else
                    ProcessDPVAddressResult(response.DPVAddress);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a two-column Output/Values table with one row each for Type, TypeCode, Desc and
        /// DescCode; the table lives only inside this method.
        /// </summary>
        private void ProcessErrorResult(AV3Error error)
        {
            try
            {
                DataTable dtError = new DataTable();
                // Convert.ToInt32 returns 0 for a null TypeCode and throws FormatException for
                // non-numeric text, which the catch rethrows.
                switch (Convert.ToInt32(error.TypeCode))
                {
                    case (int)AV3Error.AV3_TYPE_CODE.InputAV3Error:
                        break;
                    case (int)AV3Error.AV3_TYPE_CODE.AddressNotFoundError:
                        break;
                    case (int)AV3Error.AV3_TYPE_CODE.InvalidLicenseKeyError:
                        break;
                    case (int)AV3Error.AV3_TYPE_CODE.ServerInternalError:
                        break;
                }

                dtError.Columns.Add(new DataColumn("Output", typeof(string)));
                dtError.Columns.Add(new DataColumn("Values", typeof(string)));

                dtError.Rows.Add("Type", error.Type);
                dtError.Rows.Add("TypeCode", error.TypeCode);
                dtError.Rows.Add("Desc", error.Desc);
                dtError.Rows.Add("DescCode", error.DescCode);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Adds one row per DPVAddress field, 26 rows in all, to a local Output/Values table; a
        /// null result throws on the first row and is rethrown.
        /// </summary>
        private void ProcessDPVAddressResult(DPVAddress result)
        {
            try
            {
                DataTable dtResult = new DataTable();

                dtResult.Columns.Add(new DataColumn("Output", typeof(string)));
                dtResult.Columns.Add(new DataColumn("Values", typeof(string)));

                dtResult.Rows.Add("Address", result.Address);
                dtResult.Rows.Add("City", result.City);
                dtResult.Rows.Add("State", result.State);
                dtResult.Rows.Add("Zip", result.Zip);
                dtResult.Rows.Add("Address2", result.Address2);
                dtResult.Rows.Add("BarcodeDigits", result.BarcodeDigits);
                dtResult.Rows.Add("CarrierRoute", result.CarrierRoute);
                dtResult.Rows.Add("CongressCode", result.CongressCode);
                dtResult.Rows.Add("CountyCode", result.CountyCode);
                dtResult.Rows.Add("CountyName", result.CountyName);
                dtResult.Rows.Add("FragmentHouse", result.FragmentHouse);
                dtResult.Rows.Add("FragmentPreDir", result.FragmentPreDir);
                dtResult.Rows.Add("FragmentStreet", result.FragmentStreet);
                dtResult.Rows.Add("FragmentSuffix", result.FragmentSuffix);
                dtResult.Rows.Add("FragmentPostDir", result.FragmentPostDir);
                dtResult.Rows.Add("FragmentUnit", result.FragmentUnit);
                dtResult.Rows.Add("Fragment", result.Fragment);
                dtResult.Rows.Add("FragmentPMBPrefix", result.FragmentPMBPrefix);
                dtResult.Rows.Add("FragmentPMBNumber", result.FragmentPMBNumber);
                dtResult.Rows.Add("DPV", result.DPV);
                dtResult.Rows.Add("DPVDesc", result.DPVDesc);
                dtResult.Rows.Add("DPVNotes", result.DPVNotes);
                dtResult.Rows.Add("DPVNotesDesc", result.DPVNotesDesc);
                dtResult.Rows.Add("Corrections", result.Corrections);
                dtResult.Rows.Add("CorrectionsDesc", result.CorrectionsDesc);
                dtResult.Rows.Add("Debug", result.Debug);

            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }

    /// <summary>
    /// Same primary/backup pattern as DevGuidDPV, but for the best-matches operation, which can
    /// return several candidate addresses plus a CASS flag.
    /// </summary>
    class DevGuideBMDPV
    {
        //Refer to the configuration file for Primary and Backup URLs and the default timeout value
        private static string WEB_SERVICE_PRIMARY_URL;
        private static string WEB_SERVICE_BACKUP_URL;
        private static int WEB_SERVICE_REQUEST_TIMEOUT;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs one best-matches query with empty inputs and maps it; any exception is swallowed.
        /// </summary>
        protected void btn_Validate_Click(object sender, EventArgs e)
        {
            try
            {
                BestMatchesResponse parmsResp = GetBestMatches("", "", "", "", "", "", "");
                ProcessResponse(parmsResp);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Primary and backup clients come from the configured endpoint names given to the
        /// constructors. The primary path makes two service calls, best matches and then DPV
        /// validation, while the backup path repeats only GetBestMatches.
        /// </summary>
        private BestMatchesResponse GetBestMatches(string inputBusinessName, string inputAddress, string inputAddress2, string inputCity, string inputState, string inputZip, string inputLicenseKey)
        {
            AddressValidation3Client ws = null;
            AddressValidation3Client wsBackUp = null;
            BestMatchesResponse result = null;

            try
            {
                // This version of the constructor points to the Web.Config setting for the Primary URL
                ws = new AddressValidation3Client("DOTSAddressValidation3");
                // As in DevGuidDPV, the static field is taken as seconds.
                ws.InnerChannel.OperationTimeout = new TimeSpan(0, 0, 0, WEB_SERVICE_REQUEST_TIMEOUT);

                result = ws.GetBestMatches(inputBusinessName, inputAddress, inputAddress2, inputCity, inputState, inputZip, inputLicenseKey);
                // An exception from this call also sends control to the backup branch, even when
                // the best-matches reply above was usable.
                DPVAddressResponse dpvResponse = ws.ValidateAddressWithDPV("", "", "", "", "", "");

                // Checked only after both calls, so a null or type "3" best-matches reply reaches
                // this test only if the DPV call did not throw first.
                if (result == null || (result.Error != null && result.Error.TypeCode == "3")) // Server Internal Error Response
                {
                    throw new Exception();
                }
                return result;

            }

            catch (Exception e)
            {
                try
                {
                    wsBackUp = new AddressValidation3Client("DOTSAddressValidation3Backup");
                    wsBackUp.InnerChannel.OperationTimeout = new TimeSpan(0, 0, 0, WEB_SERVICE_REQUEST_TIMEOUT);
                    // The backup reply is returned without the null or error-type check applied to
                    // the primary.
                    result = wsBackUp.GetBestMatches(inputBusinessName, inputAddress, inputAddress2, inputCity, inputState, inputZip, inputLicenseKey);
                    return result;
                }
                catch (Exception be)
                {
                    throw be;
                }
                finally
                {
                    // Closes the backup before the outer finally closes the primary, on every
                    // path.
                    if (wsBackUp != null)
                        wsBackUp.Close();
                }
            }
            finally
            {
                if (ws != null)
                    ws.Close();
            }
        }

        /// <summary>
        /// An error reply goes to ProcessErrorResult; otherwise the candidate array and the CASS
        /// flag go to ProcessGetBestMatchesResult.
        /// </summary>
        private void ProcessResponse(BestMatchesResponse response)
        {
            try
            {
                if (response.Error != null)
                    ProcessErrorResult(response.Error);
                else
                    ProcessGetBestMatchesResult(response.Addresses, response.IsCASS);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void ProcessErrorResult(AV3Error error)
        {
            try
            {
                DataTable dtError = new DataTable();

                // Convert.ToInt32 gives 0 for null and throws FormatException for non-numeric
                // codes, which is rethrown.
                switch (Convert.ToInt32(error.TypeCode))
                {
                    case (int)AV3Error.AV3_TYPE_CODE.InputAV3Error:
                        break;
                    case (int)AV3Error.AV3_TYPE_CODE.AddressNotFoundError:
                        break;
                    case (int)AV3Error.AV3_TYPE_CODE.InvalidLicenseKeyError:
                        break;
                    case (int)AV3Error.AV3_TYPE_CODE.ServerInternalError:
                        break;
                }

                dtError.Columns.Add(new DataColumn("Output", typeof(string)));
                dtError.Columns.Add(new DataColumn("Values", typeof(string)));

                dtError.Rows.Add("Type", error.Type);
                dtError.Rows.Add("TypeCode", error.TypeCode);
                dtError.Rows.Add("Desc", error.Desc);
                dtError.Rows.Add("DescCode", error.DescCode);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Appends 26 rows per candidate address to one shared table, then a single IsCASS row at
        /// the end; two candidates give 2 × 26 + 1 = 53 rows. A null array throws in the foreach
        /// and is rethrown.
        /// </summary>
        private void ProcessGetBestMatchesResult(Address[] results, bool isCASS)
        {
            try
            {
                DataTable dtResult = new DataTable();
                dtResult.Columns.Add(new DataColumn("Output", typeof(string)));
                dtResult.Columns.Add(new DataColumn("Values", typeof(string)));

                foreach (Address result in results)
                {
                    dtResult.Rows.Add("Address1", result.Address1);
                    dtResult.Rows.Add("Address2", result.Address2);
                    dtResult.Rows.Add("City", result.City);
                    dtResult.Rows.Add("State", result.State);
                    dtResult.Rows.Add("Zip", result.Zip);
                    dtResult.Rows.Add("IsResidential", result.IsResidential);
                    dtResult.Rows.Add("DPV", result.DPV);
                    dtResult.Rows.Add("DPVDesc", result.DPVDesc);
                    dtResult.Rows.Add("DPVNotes", result.DPVNotes);
                    dtResult.Rows.Add("DPVNotesDesc", result.DPVNotesDesc);
                    dtResult.Rows.Add("Corrections", result.Corrections);
                    dtResult.Rows.Add("CorrectionsDesc", result.CorrectionsDesc);
                    dtResult.Rows.Add("BarcodeDigits", result.BarcodeDigits);
                    dtResult.Rows.Add("CarrierRoute", result.CarrierRoute);
                    dtResult.Rows.Add("CongressCode", result.CongressCode);
                    dtResult.Rows.Add("CountyCode", result.CountyCode);
                    dtResult.Rows.Add("CountyName", result.CountyName);
                    dtResult.Rows.Add("FragmentHouse", result.FragmentHouse);
                    dtResult.Rows.Add("FragmentPreDir", result.FragmentPreDir);
                    dtResult.Rows.Add("FragmentStreet", result.FragmentStreet);
                    dtResult.Rows.Add("FragmentSuffix", result.FragmentSuffix);
                    dtResult.Rows.Add("FragmentPostDir", result.FragmentPostDir);
                    dtResult.Rows.Add("FragmentUnit", result.FragmentUnit);
                    dtResult.Rows.Add("Fragment", result.Fragment);
                    dtResult.Rows.Add("FragmentPMBPrefix", result.FragmentPMBPrefix);
                    dtResult.Rows.Add("FragmentPMBNumber", result.FragmentPMBNumber);
                }
                // The flag is stored as the text "True" or "False" because both columns are typed
                // as string.
                if (isCASS)
                {
                    dtResult.Rows.Add("IsCASS", "True");
                }
                else
                {
                    dtResult.Rows.Add("IsCASS", "False");
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }

    /// <summary>
    /// Builds AddressValidation3Client instances for an explicit URL instead of a configuration
    /// entry name.
    /// </summary>
    public class DPVHelper
    {
        /// <summary>
        /// Creates a client for endpoint with a BasicHttpBinding whose security mode follows the
        /// URL scheme, with five-minute binding timeouts and size quotas raised to int.MaxValue.
        /// The EndpointAddress is built before the retry loop, so a malformed URL throws at once
        /// without retries.
        /// </summary>
        public static AddressValidation3Client GetDPVService(string endpoint)
        {
            var address = new System.ServiceModel.EndpointAddress(endpoint);

            System.ServiceModel.Channels.Binding binding;
            // Only a URL beginning with https gets Transport security; any other scheme gets the
            // default binding without it.
            if (endpoint.NullSafeTrimToLower().StartsWith("https"))
            {
                binding = new System.ServiceModel.BasicHttpBinding(System.ServiceModel.BasicHttpSecurityMode.Transport);
            }
            else
            {
                binding = new System.ServiceModel.BasicHttpBinding();
            }

            // TimeSpan(hours, minutes, seconds): 0, 5, 0 is five minutes for each of close, open,
            // receive and send.
            binding.CloseTimeout = new TimeSpan(0, 5, 0);
            binding.OpenTimeout = new TimeSpan(0, 5, 0);
            binding.ReceiveTimeout = new TimeSpan(0, 5, 0);
            binding.SendTimeout = new TimeSpan(0, 5, 0);

            // The cast cannot yield null because both branches above create a BasicHttpBinding.
            var basicHttpBinding = binding as System.ServiceModel.BasicHttpBinding;
            // Raising every buffer and reader quota to int.MaxValue lifts WCF's default size
            // limits on received messages.
            basicHttpBinding.MaxBufferPoolSize = int.MaxValue;
            basicHttpBinding.MaxBufferSize = int.MaxValue;
            basicHttpBinding.MaxReceivedMessageSize = int.MaxValue;
            basicHttpBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            basicHttpBinding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            basicHttpBinding.ReaderQuotas.MaxDepth = int.MaxValue;
            basicHttpBinding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
            basicHttpBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            // Counts failed constructions: after the fourth failure tries is 4, which exceeds 3,
            // so the loop throws; at most four attempts are made.
            int tries = 0;
            while (true)
            {
                try
                {
                    // Returning from inside the loop on the first success ends the retries.
                    return new AddressValidation3Client(binding, address);
                }
                catch (Exception ex)
                {
                    tries++;
                    if (tries > 3)
                    {
                        // Wraps the last failure, keeping its message and passing it on as the
                        // inner exception.
                        throw new Exception(ex.Message, ex);
                    }
                }
            }
        }

    }
}
