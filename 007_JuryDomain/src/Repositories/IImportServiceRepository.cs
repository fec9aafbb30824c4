/*
 * Contract for staged juror imports: matching a staged juror against existing jurors, setting load
 * and remove flags, running the stored-procedure load, clearing or cleaning stage rows, and
 * reading import logs and a limited batch of staged jurors.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using static Jury.Domain.Entities.Setting;

namespace Jury.Domain.Repositories
{
  public interface IImportServiceRepository
  {
    void Init(long loggedinUserId);
    List<Juror> FindMatch(JurorStage jurorStage, Retriever settings);
    void SetUpdateLoadingFlags();
    void SetUpdateRemoveFlags();
    void DeleteAllJurorStages();
    void LoadJurorsUsingStoredProc(int importType, Retriever settings, ImportSubmission importSubmission);
    void CleanStageData(int importType);
    List<LogInfo> GetImportLogInfo(FilterLogInfo filter);
    List<JurorStage> GetStageJurors(int limit);
  }
}
