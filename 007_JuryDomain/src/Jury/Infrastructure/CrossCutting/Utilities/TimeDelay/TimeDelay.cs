using System.Threading;

namespace Jury.Infrastructure.CrossCutting.Utilities.TimeDelay
{
    /// <summary>
    /// Waits between the retries of a failed call to a share or an outside service. The wait
    /// grows with each retry: one second for the first, two for the second, and so on.
    /// </summary>
    public static class TimeDelay
    {
        public const int DefaultNumberofRetries = 3;

        public static void ProcessTimeDelay(int retry)
        {
            Thread.Sleep(retry * 1000);
        }
    }
}
