// Stand-in for the outside change-of-address service (DOTSNCOALiveSoap), RunNCOALive: refuses the
// batch with an error element for a missing or unknown licence key, a missing or malformed job id,
// no addresses or more than 500, and an address with an error element when its name, street or
// ZIP/city-state is missing. Every other address comes back in standard form; an address of the moves it
// was given at start (MoveList) comes back with its forwarding address (COA found, return code A, status 8),
// any other with no change of address found, the standard address being the one to mail to.
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using www.serviceobjects.com;

namespace AddressServices
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class DOTSNCOALiveService : IDOTSNCOALiveService
    {
        private readonly string _licenseKey;
        private readonly MoveList _moves;

        public DOTSNCOALiveService(string licenseKey, MoveList moves = null)
        {
            _licenseKey = licenseKey;
            _moves = moves;
        }

        public RunNCOALiveResponse RunNCOALive(RunNCOALiveRequest request)
        {
            var body = request.Body ?? new RunNCOALiveRequestBody();
            var response = new NCOAAddressResponse { JobId = body.JobId };
            // type codes: 1 authorization, 2 user input, 4 domain specific
            if (AddressStandardizer.IsEmpty(body.LicenseKey))
                response.Error = Error("User Input", "2", "1", "You must input a license key in the LicenseKey field.");
            else if (AddressStandardizer.IsEmpty(_licenseKey) || body.LicenseKey.Trim() != _licenseKey)
                response.Error = Error("Authorization", "1", "1", "Please provide a valid license key for this web service.");
            else if (AddressStandardizer.IsEmpty(body.JobId))
                response.Error = Error("User Input", "2", "2", "You must input a job number.");
            else if (!Regex.IsMatch(body.JobId, "^[A-Za-z0-9]+$"))
                response.Error = Error("User Input", "2", "5", "Invalid format for JobId. Must be alphanumeric with no spaces and excluding special characters.");
            else if (body.Addresses == null || body.Addresses.Length == 0)
                response.Error = Error("User Input", "2", "3", "You must input an address.");
            else if (body.Addresses.Length > 500)
                response.Error = Error("Domain Specific", "4", "11", "Please try again with no more than 500 addresses in a single request.");
            else
                response.NCOAResultItem = body.Addresses.Select(a => Lookup(a, body.JobId)).ToArray();
            return new RunNCOALiveResponse(new RunNCOALiveResponseBody(response));
        }

        private NCOAResult Lookup(NCOAAddress input, string jobId)
        {
            var result = new NCOAResult { NameIn = input.Name, RawInputAddress = input, JobId = jobId };
            if (AddressStandardizer.IsEmpty(input.Name))
                result.Error = Error("User Input", "2", "6", "You must input a Name.");
            else if (AddressStandardizer.IsEmpty(input.Address))
                result.Error = Error("User Input", "2", "3", "You must input an address.");
            else if (AddressStandardizer.IsEmpty(input.Zip) && (AddressStandardizer.IsEmpty(input.City) || AddressStandardizer.IsEmpty(input.State)))
                result.Error = Error("User Input", "2", "4", "You must input either a Zip code or City, State.");
            else
            {
                string state = AddressStandardizer.IsEmpty(input.State) ? "" : AddressStandardizer.State(input.State);
                string zip = AddressStandardizer.IsEmpty(input.Zip) ? "" : AddressStandardizer.Zip(input.Zip);
                if (state == null || zip == null)
                    result.Error = Error("Domain Specific", "4", "6", "A reliable address candidate was not found.");
                else
                    Answer(result, input, state, zip);
            }
            return result;
        }

        private void Answer(NCOAResult result, NCOAAddress input, string state, string zip)
        {
            string address = AddressStandardizer.Line(input.Address);
            string address2 = AddressStandardizer.Line(input.Address2);
            string city = AddressStandardizer.Text(input.City);
            // This CASS address is only the input put in standard form, with fixed footnotes and
            // no ZIP filled in from city and state, unlike the real service, which corrects the
            // address from postal data.
            result.CASSInputAddress = new CASSAddress { Address = address, Address2 = address2, City = city, State = state, Zip = zip, USPSFootnotes = "AA" };
            result.NCOAMatch = new NCOAMatch
            {
                NameMatch = AddressStandardizer.Text(input.Name),
                Address = address,
                Address2 = address2,
                City = city,
                State = state,
                Zip = zip,
                COAFound = "N",
                NCOAReturnCode = "00",
                NCOAReturnCodeDesc = "No COA match was found with given input name, address and matching logic."
            };
            result.Diagnostics = new Diagnostics { StatusCode = "7", StatusDescription = "Address matched and is deliverable" };
            // A move is found by address and ZIP alone, and NameMatch only repeats the input name,
            // so a move listed for one resident is reported here for any name sent at that
            // address; the real service matches the name as well.
            var move = _moves?.Find(input.Address, input.Address2, zip);
            if (move != null)
            {
                result.NCOAMatch.Address = move.Address;
                result.NCOAMatch.Address2 = move.Address2;
                result.NCOAMatch.City = move.City;
                result.NCOAMatch.State = move.State;
                result.NCOAMatch.Zip = move.Zip;
                result.NCOAMatch.COAFound = "Y";
                result.NCOAMatch.NCOAReturnCode = "A";
                result.NCOAMatch.NCOAReturnCodeDesc = "COA match was found with a forwarding address.";
                result.Diagnostics = new Diagnostics { StatusCode = "8", StatusDescription = "Address matched, COA forwarding address found" };
            }
        }

        private static Error Error(string type, string typeCode, string descCode, string desc)
        {
            return new Error { Type = type, TypeCode = typeCode, DescCode = descCode, Desc = desc };
        }
    }
}
