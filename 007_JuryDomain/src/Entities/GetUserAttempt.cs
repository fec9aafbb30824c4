namespace Jury.Domain.Entities
{
    /// <summary>
    /// Result of checking a login: the user when it succeeded, otherwise why it failed.
    /// </summary>
    public class GetUserAttempt
    {
        public User User { get; set; }

        public string FailureReason { get; set; }
    }
}
