/*
 * Runs NCOALookup's AddressValidator against a local address-validation and change-of-address host
 * that one fixture opens for the whole class. Each test makes a direct call with the fixture's key
 * and checks the result. A standard address comes back as the input: for one address on the DPV
 * call, and for each address on the batch call. An address without city, state or zip gets its own
 * error while the call as a whole succeeds. A wrong key gives a service error, and a port nobody
 * listens on gives code 888999.
 */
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

        /// <summary>
        /// Shared through IClassFixture, so one host is opened before the class's first test and
        /// disposed after its last, and every test talks to the same host.
        /// </summary>
        public class StandIns : IDisposable
        {
            public readonly AddressServicesHost Host;

            public StandIns()
            {
                // Binding to port 0 lets the system pick a free port; the listener is stopped
                // straight away so the host can bind the port it reported.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                // The host only accepts requests carrying this key, which is why the wrong-key
                // test gets errors back instead of addresses.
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

        // Addresses already in standard form, so the standard address the services answer with is the input.
        private static DPVLookupResult DPVLookup()
        {
            var lookup = new DPVLookupResult();
            lookup.Result.InputAddress1 = "123 N MAIN ST";
            lookup.Result.InputAddress2 = "APT 4";
            lookup.Result.InputCity = "SPRINGFIELD";
            lookup.Result.InputState = "IL";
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
        public void ValidateDPVAddress_takes_the_standard_address_from_the_answer()
        {
            // The DPV call goes to AddressValidationEndpoint and the batch call to NCOAEndpoint;
            // the same host serves both.
            var result = AddressValidator.ValidateDPVAddress(DPVLookup(), _host.AddressValidationEndpoint, Key, "JURY");

            // The second argument puts the error's description in the failure message, so a
            // failing call shows why it failed.
            Assert.False(result.HasError, result.Error.Desc);
            Assert.Equal(new[] { "123 N MAIN ST", "APT 4", "SPRINGFIELD", "IL", "62701" },
                new[] { result.Result.Address1, result.Result.Address2, result.Result.City, result.Result.State, result.Result.Zip });
        }

        [Fact]
        public void ValidateAddresses_takes_each_standard_address_and_no_move_or_the_addresss_error()
        {
            var lookup = new AddressLookupResult();
            lookup.Addresses.Add(Input("JANE DOE", "456 OAK AVE", "PEORIA", "IL", "61602"));
            // With no city, state or zip, this address is the one the service rejects; the test
            // expects that error on this entry alone, not on the whole result.
            lookup.Addresses.Add(Input("JOHN ROE", "789 ELM RD", "", "", ""));

            var result = AddressValidator.ValidateAddresses(lookup, _host.NCOAEndpoint, Key, "JURY");

            Assert.False(result.HasError, result.Error.Desc);
            var first = result.Addresses[0];
            Assert.False(first.Error.HasError);
            Assert.Equal("456 OAK AVE PEORIA IL 61602", string.Join(" ", first.StandardizedAddress.Address1,
                first.StandardizedAddress.City, first.StandardizedAddress.State, first.StandardizedAddress.Zip));
            // "N" is the change-of-address flag the service returns when it finds no move for the
            // address.
            Assert.Equal("N", first.MatchedAddress.COAFound);
            var second = result.Addresses[1];
            Assert.True(second.Error.HasError);
            Assert.NotEmpty(second.Error.Desc);
            Assert.Null(second.StandardizedAddress.Address1);
        }

        [Fact]
        public void An_error_the_services_answer_with_is_taken_as_the_result()
        {
            var dpv = AddressValidator.ValidateDPVAddress(DPVLookup(), _host.AddressValidationEndpoint, "NotTheKey", "JURY");
            var lookup = new AddressLookupResult();
            lookup.Addresses.Add(Input("JANE DOE", "456 OAK AVE", "PEORIA", "IL", "61602"));
            var ncoa = AddressValidator.ValidateAddresses(lookup, _host.NCOAEndpoint, "NotTheKey", "JURY");

            Assert.True(dpv.HasError && ncoa.HasError);
            Assert.NotEmpty(dpv.Error.Desc);
            Assert.NotEmpty(ncoa.Error.Desc);
            // 888999 is the code for a call that got no answer, as the last test shows; its
            // absence here shows these errors came from the service's reply.
            Assert.DoesNotContain("888999", new[] { dpv.Error.TypeCode, ncoa.Error.TypeCode });
            Assert.Null(dpv.Result.Address1);
            Assert.Null(ncoa.Addresses[0].StandardizedAddress.Address1);
        }

        [Fact]
        public void A_service_that_does_not_answer_gives_the_call_failure_code()
        {
            // Same free-port trick, but nothing binds the port after Stop, so the connection is
            // refused; the path only gives the URL the usual shape.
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
