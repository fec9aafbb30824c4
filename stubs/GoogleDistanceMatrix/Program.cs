// Stand-in for Google's Distance Matrix web service: serves on the BaseAddress of App.config (or
// the first argument) until stopped.
using System;
using System.Configuration;
using System.Threading;

namespace GoogleDistanceMatrix
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string baseAddress = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["BaseAddress"];
            using (var server = new DistanceMatrixServer(baseAddress))
            {
                server.Start();
                Console.WriteLine("Distance Matrix on " + server.BaseAddress + "maps/api/distancematrix/xml");
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
        }
    }
}
