// Stand-in for the outside address-validation service (IAddressValidation3), ValidateAddressWithDPV:
// refuses a missing or unknown licence key and incomplete input with an error element, as that
// service does, and otherwise sends the address back in standard form. It holds no postal data, so
// every complete address with a known state and a well-formed ZIP code counts as deliverable.
using System.ServiceModel;
using www.serviceobjects.com;

namespace AddressServices
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class AddressValidation3Service : IAddressValidation3Service
    {
        private readonly string _licenseKey;

        public AddressValidation3Service(string licenseKey)
        {
            _licenseKey = licenseKey;
        }

        public DPVAddressResponse ValidateAddressWithDPV(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
        {
            var response = new DPVAddressResponse();
            if (AddressStandardizer.IsEmpty(LicenseKey))
                response.Error = Error(AV3Error.AV3_TYPE_CODE.InputAV3Error, "Please provide a license key.");
            else if (AddressStandardizer.IsEmpty(_licenseKey) || LicenseKey.Trim() != _licenseKey)
                response.Error = Error(AV3Error.AV3_TYPE_CODE.InvalidLicenseKeyError, "Invalid license key.");
            else if (AddressStandardizer.IsEmpty(Address))
                response.Error = Error(AV3Error.AV3_TYPE_CODE.InputAV3Error, "Please provide an address.");
            else if (AddressStandardizer.IsEmpty(PostalCode) && (AddressStandardizer.IsEmpty(City) || AddressStandardizer.IsEmpty(State)))
                response.Error = Error(AV3Error.AV3_TYPE_CODE.InputAV3Error, "Please provide a postal code, or a city and a state.");
            else
            {
                string state = AddressStandardizer.IsEmpty(State) ? "" : AddressStandardizer.State(State);
                string zip = AddressStandardizer.IsEmpty(PostalCode) ? "" : AddressStandardizer.Zip(PostalCode);
                if (state == null || zip == null)
                    response.Error = Error(AV3Error.AV3_TYPE_CODE.AddressNotFoundError, "Address not found.");
                else
                    response.DPVAddress = Standardize(Address, Address2, City, state, zip);
            }
            return response;
        }

        private static DPVAddress Standardize(string address, string address2, string city, string state, string zip)
        {
            string[] f = AddressStandardizer.Fragments(address, address2);
            // City and ZIP come back only as sent, put in standard form, so an address sent with
            // just a city and state, such as Springfield, IL, gets an empty Zip here, while the
            // real service fills in the ZIP+4 code it finds in its postal data.
            return new DPVAddress
            {
                Address = AddressStandardizer.Line(address),
                Address2 = AddressStandardizer.Line(address2),
                City = AddressStandardizer.Text(city),
                State = state,
                Zip = zip,
                FragmentHouse = f[0],
                FragmentPreDir = f[1],
                FragmentStreet = f[2],
                FragmentSuffix = f[3],
                FragmentPostDir = f[4],
                FragmentUnit = f[5],
                Fragment = f[6],
                DPV = "1",
                DPVDesc = "Yes, the input record is a valid mailing address",
                DPVNotes = "AABB",
                DPVNotesDesc = "Input Address Matched to the ZIP+4 file, Input Address Matched to DPV (all components)"
            };
        }

        private static AV3Error Error(AV3Error.AV3_TYPE_CODE type, string desc)
        {
            return new AV3Error { Type = type.ToString(), TypeCode = ((int)type).ToString(), Desc = desc, DescCode = ((int)type).ToString() };
        }
    }
}
