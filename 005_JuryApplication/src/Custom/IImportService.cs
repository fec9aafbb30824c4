/*
 * Juror import contract: stage JurorStage rows, read staged jurors up to an int limit, import one
 * stage, a list, or an ImportSubmission that is handed back, delete staged jurors, and read
 * LogInfo through a FilterLogInfo.
 */
using Jury.Domain.Entities;
using System.Collections.Generic;

namespace Jury.Application.Custom
{
    public interface IImportService
    {
        void Init(long loggedinUserId);
        void ImportJurors(List<JurorStage> jurorStages);
        void ImportJuror(JurorStage jurorStage);
        ImportSubmission ImportJurors(ImportSubmission importSubmission);
        void DeleteAllJurorStages();

        List<LogInfo> GetImportLogInfo(FilterLogInfo filter);
        void AddToJurorStage(List<JurorStage> jurors);
        List<JurorStage> GetStageJurors(int limit);
    }
}
