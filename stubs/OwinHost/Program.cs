// Stand-in host for an OWIN application (in place of IIS with Microsoft.Owin.Host.SystemWeb, or Katana's
// OwinHost): loads the application's assembly in its own application domain (its folder as base, the
// Web.config there as configuration), calls Startup.Configuration(IAppBuilder), and serves the pipeline on
// 127.0.0.1 through HttpListener.
//
//   mono OwinHost.exe <application.dll> [--port N] [--cert file.pfx [--cert-password text]]
//
// With --cert the host answers https (the certificate and its private key from a PKCS#12 file).
using System;
using System.IO;

namespace OwinHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var options = new HostOptions();
            try
            {
                for (var i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--port": options.Port = int.Parse(args[++i]); break;
                        case "--cert": options.CertificateFile = Path.GetFullPath(args[++i]); break;
                        case "--cert-password": options.CertificatePassword = args[++i]; break;
                        default:
                            if (options.AssemblyFile != null || args[i].StartsWith("--"))
                            {
                                throw new ArgumentException("Unknown argument " + args[i]);
                            }
                            options.AssemblyFile = Path.GetFullPath(args[i]);
                            break;
                    }
                }
                if (options.AssemblyFile == null)
                {
                    throw new ArgumentException("No application assembly given.");
                }
            }
            catch (Exception ex) when (ex is ArgumentException || ex is FormatException || ex is IndexOutOfRangeException)
            {
                Console.Error.WriteLine(ex.Message);
                Console.Error.WriteLine("usage: OwinHost.exe <application.dll> [--port N] [--cert file.pfx [--cert-password text]]");
                return 2;
            }

            var applicationBase = Path.GetDirectoryName(options.AssemblyFile);
            var setup = new AppDomainSetup { ApplicationBase = applicationBase };
            var config = Path.Combine(applicationBase, "Web.config");
            if (File.Exists(config))
            {
                setup.ConfigurationFile = config;
            }
            var domain = AppDomain.CreateDomain(Path.GetFileNameWithoutExtension(options.AssemblyFile), null, setup);
            // What System.Web reads as the application's physical and virtual root (HttpRuntime.AppDomainAppPath/AppDomainAppVirtualPath).
            domain.SetData(".appPath", applicationBase + Path.DirectorySeparatorChar);
            domain.SetData(".appVPath", "/");
            // Marks the domain as a hosted ASP.NET application (as ApplicationHost.CreateApplicationHost does): once
            // System.Web answers ConfigurationManager, it reads the Web.config in the application's folder, appSettings too.
            domain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            var server = (Server)domain.CreateInstanceFromAndUnwrap(typeof(Server).Assembly.Location, typeof(Server).FullName);
            server.Run(options);
            return 0;
        }
    }

    [Serializable]
    public class HostOptions
    {
        public string AssemblyFile;
        public int Port = 8080;
        public string CertificateFile;
        public string CertificatePassword;
    }
}
