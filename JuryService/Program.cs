/*
 * Runs Service under the Windows service control manager until it stops.
 */
using System.ServiceProcess;

namespace JuryService
{
    public static class Program
    {
        public static void Main()
        {
            ServiceBase.Run(new Service());
        }
    }
}
