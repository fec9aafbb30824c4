using System;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// Result of checking a login: the user when it succeeded, otherwise why it failed. It holds
    /// nothing to release; Dispose lets callers scope it with using.
    /// </summary>
    public class GetUserAttempt : IDisposable
    {
        public User User { get; set; }

        public string FailureReason { get; set; }

        public bool Success
        {
            get { return User != null; }
        }

        public void Dispose()
        {
        }
    }
}
