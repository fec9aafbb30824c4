/*
 * Windows-service contract: Init with a user id and endpoint, DoWork, attendance letters and
 * reporting status per Pool, and RunServiceMethod by a method-name string.
 */
using Jury.Domain.Entities;

namespace Jury.Application.Custom
{
    public interface IJuryWindowsService
    {
        void Init(long loggedinUserId, string serviceEndPoint);

        void DoWork();
        void SendAttendanceLetterToJurors(Pool pool);

        void SendReportingStatus(Pool pool);
        void RunServiceMethod(string method);
    }
}
