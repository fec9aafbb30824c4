// Stand-in for the outside address-validation and change-of-address services: starts both on the
// BaseAddress of App.config (or the first argument) with its LicenseKey (or the second argument) and
// the change-of-address moves of its MovesFile (or the third argument; see MoveList), and serves until
// the process is stopped.
using System;
using System.Configuration;
using System.Threading;

namespace AddressServices
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string baseAddress = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["BaseAddress"];
            string licenseKey = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["LicenseKey"];
            string movesFile = args.Length > 2 ? args[2] : ConfigurationManager.AppSettings["MovesFile"];
            using (var host = new AddressServicesHost(baseAddress, licenseKey, movesFile))
            {
                host.Open();
                Console.WriteLine("DPVEndpoint  " + host.AddressValidationEndpoint);
                Console.WriteLine("NCOAEndpoint " + host.NCOAEndpoint);
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
        }
    }
}
