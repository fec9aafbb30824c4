// Stand-in for the court's mail server: serves SMTP on 127.0.0.1 at the Port of App.config (or the
// first argument), keeping each message in MailFolder (or the second argument), until stopped.
using System;
using System.Configuration;
using System.Threading;

namespace SmtpServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"]);
            string folder = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["MailFolder"];
            using (var server = new SmtpServer(port, folder, ConfigurationManager.AppSettings["UserName"], ConfigurationManager.AppSettings["Password"]))
            {
                server.Start();
                Console.WriteLine("SMTP on 127.0.0.1:" + server.Port + ", mail kept in " + server.MailFolder);
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
        }
    }
}
