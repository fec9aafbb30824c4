using System;
using System.Configuration;
using System.ServiceProcess;
using System.Threading;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.ServiceAgent;

namespace JuryService
{
    /// <summary>
    /// The court's background service. The first connection of JuryConnections.xml becomes the
    /// active one and its database is brought up to date; then JuryWindowsService.DoWork runs every
    /// IntervalSeconds, one pass at a time.
    /// </summary>
    public class Service : ServiceBase
    {
        private readonly ManualResetEvent _stop = new ManualResetEvent(false);
        private Thread _worker;
        private TimeSpan _interval;

        public Service()
        {
            ServiceName = "JuryService";
        }

        protected override void OnStart(string[] args)
        {
            _interval = TimeSpan.FromSeconds(int.Parse(ConfigurationManager.AppSettings["IntervalSeconds"]));
            var connection = ConnectionSingleton.Instance.ActiveConnection;
            if (connection == null)
                throw new InvalidOperationException("No connection in " + Jury.Domain.Entities.JuryConnections.FileName);
            ServiceLocator.LogonService.PerformDBUpdates();
            _worker = new Thread(Run) { IsBackground = true };
            _worker.Start();
        }

        protected override void OnStop()
        {
            _stop.Set();
            _worker?.Join();
        }

        private void Run()
        {
            do
            {
                try
                {
                    ServiceLocator.JuryWindowsService.DoWork();
                }
                catch (Exception ex)
                {
                    // the jobs log their own errors; this is one the work could not start with
                    TraceLogging.LogInfo("JuryService: DoWork: " + ex);
                }
            }
            while (!_stop.WaitOne(_interval));
        }
    }
}
