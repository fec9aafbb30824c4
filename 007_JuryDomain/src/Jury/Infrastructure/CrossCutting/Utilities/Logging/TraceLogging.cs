using System;
using System.IO;

namespace Jury.Infrastructure.CrossCutting.Utilities.Logging
{
    /// <summary>
    /// Trace log of the programs: one text file per day, "applog yyyy-MM-dd.txt", in the folder
    /// LogPath() gives (Logs beside the running program). Each line is the time and the message.
    /// Writing the log never stops the work: a line that cannot be written is dropped.
    /// </summary>
    public class TraceLogging
    {
        private static readonly object _sync = new object();

        public static string LogPath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
        }

        public static void LogInfo(string message)
        {
            try
            {
                var now = DateTime.Now;
                var path = LogPath();
                lock (_sync)
                {
                    Directory.CreateDirectory(path);
                    File.AppendAllText(Path.Combine(path, "applog " + now.ToString("yyyy-MM-dd") + ".txt"),
                        now.ToString("HH:mm:ss.fff") + " " + message + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}

namespace Jury.Domain
{
    /// <summary>
    /// The same trace log under the name the application services also use (Jury.Domain.TraceLogging).
    /// </summary>
    public class TraceLogging : Infrastructure.CrossCutting.Utilities.Logging.TraceLogging
    {
    }
}
