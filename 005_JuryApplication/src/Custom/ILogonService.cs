/*
 * Logon contract: find a user by login and password as a GetUserAttempt, log on with a
 * JuryConnection that is handed back, log off, PerformDBUpdates, and Init with an endpoint.
 */
using Jury.Domain.Entities;

namespace Jury.Application.Custom
{
    public interface ILogonService
    {
        GetUserAttempt GetUserByLoginAndPassword(string login, string passWord);
        JuryConnection Logon(JuryConnection connection);
        void LogOff();
        void PerformDBUpdates();

        void Init(long loggedinUserId, string serviceEndPoint);
    }
}
