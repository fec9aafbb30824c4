// Stand-in for Mono's xsp4 web server: serves the ASP.NET application in the --root folder (its
// Web.config, Global.asax and bin/) on --address:--port until stopped (Enter, or a signal with --nonstop).
//
//   mono xsp4.exe [--root DIR] [--address 127.0.0.1] [--port 8080] [--nonstop]
using System;
using System.IO;
using System.Threading;

namespace Xsp4
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string root = Directory.GetCurrentDirectory();
            // Defaults to loopback, where xsp4 defaults to 0.0.0.0.
            string address = "127.0.0.1";
            int port = 8080;
            bool nonstop = false;
            try
            {
                for (var i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--root": root = Path.GetFullPath(args[++i]); break;
                        case "--address": address = args[++i]; break;
                        case "--port": port = int.Parse(args[++i]); break;
                        case "--nonstop": nonstop = true; break;
                        // Other xsp4 options, such as --applications, end here with the usage text
                        // and exit code 2.
                        default: throw new ArgumentException("Unknown argument " + args[i]);
                    }
                }
            }
            catch (Exception ex) when (ex is ArgumentException || ex is FormatException || ex is IndexOutOfRangeException)
            {
                Console.Error.WriteLine(ex.Message);
                Console.Error.WriteLine("usage: xsp4.exe [--root DIR] [--address 127.0.0.1] [--port N] [--nonstop]");
                return 2;
            }

            using (var server = new Server(root, address, port))
            {
                server.Start();
                Console.WriteLine("Listening on address: " + address);
                Console.WriteLine("Root directory: " + root);
                Console.WriteLine("Listening on port: " + port);
                if (nonstop)
                {
                    Thread.Sleep(Timeout.Infinite);
                }
                Console.WriteLine("Hit Return to stop the server.");
                Console.ReadLine();
            }
            return 0;
        }
    }
}
