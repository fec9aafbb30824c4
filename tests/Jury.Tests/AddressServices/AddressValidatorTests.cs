using System;
using System.Net;
using System.Net.Sockets;
using AddressServices;
using Jury.Domain.Entities;
using NCOALookup;
using Xunit;

namespace Jury.Tests.AddressServices
{
    /// <summary>
    /// NCOALookup's AddressValidator, called as the venire service calls it with a direct connection,
    /// against the address-validation and change-of-address stand-ins started on a free local port.
    /// </summary>
    public class AddressValidatorTests : IClassFixture<AddressValidatorTests.StandIns>
    {
        // the key the stand-ins are started with, as the program's settings would send it
        private const string Key = "StandInKey";

        public class StandIns : IDisposable
        {
            public readonly AddressServicesHost Host;

            public StandIns()
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                Host = new AddressServicesHost("http://127.0.0.1:" + port + "/", Key);
                Host.Open();
            }

            public void Dispose()
            {
                Host.Dispose();
            }
        }

        private readonly AddressServicesHost _host;

        public AddressValidatorTests(StandIns standIns)
        {
            _host = standIns.Host;
        }

        private static DPVLookupResult DPVLookup()
        {
            var lookup = new DPVLookupResult();
            lookup.Result.InputAddress1 = "123 north Main Street";
            lookup.Result.InputAddress2 = "Apartment 4";
            lookup.Result.InputCity = "springfield";
            lookup.Result.InputState = "Illinois";
            lookup.Result.InputZip = "62701";
            return lookup;
        }

        private static AddressLookupResult.AddressResult Input(string name, string address, string city, string state, string zip)
        {
            var result = new AddressLookupResult.AddressResult();
            result.InputAddress.Name = name;
            result.InputAddress.Address1 = address;
            result.InputAddress.City = city;
            result.InputAddress.State = state;
            result.InputAddress.Zip = zip;
            return result;
        }

        [Fact]
        public void ValidateDPVAddress_gets_the_address_back_in_standard_form()
        {
            var result = AddressValidator.ValidateDPVAddress(DPVLookup(), _host.AddressValidationEndpoint, Key, "JURY");

            Assert.False(result.HasError, result.Error.Desc);
            Assert.Equal(new[] { "123 N MAIN ST", "APT 4", "SPRINGFIELD", "IL", "62701", "123", "MAIN", "ST", "4" },
                new[] { result.Result.Address1, result.Result.Address2, result.Result.City, result.Result.State, result.Result.Zip,
                        result.Result.FragmentHouse, result.Result.FragmentStreet, result.Result.FragmentSuffix, result.Result.Fragment });
        }

        [Fact]
        public void ValidateAddresses_gets_each_address_standardized_with_no_move_and_input_errors_per_address()
        {
            var lookup = new AddressLookupResult();
            lookup.Addresses.Add(Input("Jane Doe", "456 Oak avenue", "Peoria", "IL", "61602"));
            lookup.Addresses.Add(Input("John Roe", "789 Elm Road", "", "", ""));

            var result = AddressValidator.ValidateAddresses(lookup, _host.NCOAEndpoint, Key, "JURY");

            Assert.False(result.HasError, result.Error.Desc);
            Assert.Equal(AddressLookupResult.CreateUniqueJobID("JURY"), result.JobID);
            var first = result.Addresses[0];
            Assert.False(first.Error.HasError);
            Assert.Equal("456 OAK AVE PEORIA IL 61602", string.Join(" ", first.StandardizedAddress.Address1,
                first.StandardizedAddress.City, first.StandardizedAddress.State, first.StandardizedAddress.Zip));
            Assert.Equal(new[] { "N", "00", "7" }, new[] { first.MatchedAddress.COAFound, first.MatchedAddress.NCOAReturnCode, first.DiagnosticsResult.StatusCode });
            Assert.True(result.Addresses[1].Error.HasError);
            Assert.Equal("2.4", result.Addresses[1].Error.TypeCode + "." + result.Addresses[1].Error.DescCode);
        }

        [Fact]
        public void An_unknown_licence_key_comes_back_as_the_services_error()
        {
            var dpv = AddressValidator.ValidateDPVAddress(DPVLookup(), _host.AddressValidationEndpoint, "NotTheKey", "JURY");
            var lookup = new AddressLookupResult();
            lookup.Addresses.Add(Input("Jane Doe", "456 Oak Ave", "Peoria", "IL", "61602"));
            var ncoa = AddressValidator.ValidateAddresses(lookup, _host.NCOAEndpoint, "NotTheKey", "JURY");

            Assert.True(dpv.HasError);
            Assert.Equal("2", dpv.Error.TypeCode); // InvalidLicenseKeyError
            Assert.Null(dpv.Result.Address1);
            Assert.True(ncoa.HasError);
            Assert.Equal("1.1", ncoa.Error.TypeCode + "." + ncoa.Error.DescCode);
            Assert.Null(ncoa.Addresses[0].StandardizedAddress.Address1);
        }

        [Fact]
        public void A_service_that_does_not_answer_gives_the_call_failure_code()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string closed = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/AddressValidation3";
            listener.Stop();

            var result = AddressValidator.ValidateDPVAddress(DPVLookup(), closed, Key, "JURY");

            Assert.True(result.HasError);
            Assert.Equal("888999", result.Error.TypeCode);
        }
    }
}
