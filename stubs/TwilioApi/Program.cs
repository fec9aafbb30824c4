// Stand-in for Twilio's messaging REST API: serves on the BaseAddress of App.config (or the first
// argument), keeping each text in TextFolder (or the second argument), until stopped.
using System;
using System.Configuration;
using System.Threading;

namespace TwilioApi
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string baseAddress = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["BaseAddress"];
            string folder = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["TextFolder"];
            using (var server = new TwilioApiServer(baseAddress, folder, ConfigurationManager.AppSettings["AccountSid"], ConfigurationManager.AppSettings["AuthToken"]))
            {
                server.Start();
                Console.WriteLine("Twilio messaging API on " + server.BaseAddress + ", texts kept in " + server.TextFolder);
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
        }
    }
}
