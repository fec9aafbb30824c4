/*
 * Handles the database side of a juror import with raw SQL and stored procedures run through the
 * context's Database object, not through entity sets. Staged rows can be read back and matched
 * against existing jurors with JurorMatch, then loaded with LoadJurors. Status flags bracket the
 * load: SetUpdateLoadingFlags marks existing jurors LOADING, and SetUpdateRemoveFlags turns any
 * still LOADING into REMOVED and writes history rows for them. Init supplies the user id that is
 * placed directly into the SQL text.
 */
namespace Jury.Infrastructure.Repositories
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Data.SqlClient;


    using Jury.Domain.Entities;
    using Jury.Domain.UnitofWork;
    using Jury.Domain.Repositories;
    using Jury.Infrastructure.DBContext;

    using static Jury.Domain.Entities.Setting;
    using System.Data.Entity;
    using Jury.Infrastructure.CrossCutting.Utilities.OSVersion;

    public class ImportServiceRepository : IImportServiceRepository
    {
        IDBContext _dbContext;

        long _loggedinUserId;

        public ImportServiceRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        public IUnitofWork UnitofWork
        {
            get
            {
                return _dbContext;
            }
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }

        /// <summary>
        /// Runs the JurorMatch procedure for one staged record and maps the result rows to Juror
        /// objects.
        /// </summary>
        public List<Juror> FindMatch(JurorStage jurorStage, Retriever settings)
        {
            #region cmd

            // SQL Server lets a procedure name as the first statement of a batch run without EXEC.
            // Name and identity fields are passed as parameters, while each MatchPoint setting is
            // placed into the text through its ToString value.
            string sql = @"         [JurorMatch]
		                            @FirstName = @FirstName,
		                            @MiddleName = @MiddleName,
		                            @LastName = @LastName,
		                            @Suffix = @Suffix,
		                            @DateOfBirth = @DateOfBirth,
		                            @Race = @Race,
		                            @Gender = @Gender,
		                            @DLNumber = @DLNumber,
		                            @SSN = @SSN,
		                            @VoterCrossRefNum = @VoterCrossRefNum,
		                            @MatchScore = " + settings.MatchPoint_MatchScore.ToString() +
                              @",
		                            @UseNewLogic = " + settings.MatchPoint_MatchingLogic.ToString() +
                              @",
                                    @MatchPoint_LastFirstMiddle = " + settings.MatchPoint_LastFirstMiddle.ToString() +
                               @",
                                    @MatchPoint_LastFirstSuffix = " + settings.MatchPoint_LastFirstSuffix.ToString() +
                               @",
                                    @MatchPoint_LastFirst = " + settings.MatchPoint_LastFirst.ToString() +
                               @",
                                    @MatchPoint_Last = " + settings.MatchPoint_Last.ToString() +
                               @",
                                    @MatchPoint_SSN = " + settings.MatchPoint_SSN.ToString() +
                               @",
                                    @MatchPoint_VoterCrossRefNum = " + settings.MatchPoint_VoterCrossRefNum.ToString() +
                               @",
                                    @MatchPoint_DLNumber = " + settings.MatchPoint_DLNumber.ToString() +
                               @",
                                    @MatchPoint_Race = " + settings.MatchPoint_Race.ToString() +
                               @",
                                    @MatchPoint_Gender = " + settings.MatchPoint_Gender.ToString() +
                               @",
                                    @MatchPoint_DOB = " + settings.MatchPoint_DOB.ToString();
            #endregion

            return _dbContext.DataBase.SqlQuery<Juror>(sql,
                new SqlParameter("@FirstName", jurorStage.FirstName.NullSafeTrim() ?? ""),
                new SqlParameter("@MiddleName", jurorStage.MiddleName.NullSafeTrim() ?? ""),
                new SqlParameter("@LastName", jurorStage.LastName.NullSafeTrim() ?? ""),
                new SqlParameter("@Suffix", jurorStage.Suffix.NullSafeTrim() ?? ""),
                new SqlParameter("@DateOfBirth", jurorStage.DOB.GetValueOrDefault().ToString("MM/dd/yyy")),
                new SqlParameter("@Race", jurorStage.Race.NullSafeTrim() ?? ""),
                new SqlParameter("@Gender", jurorStage.Gender.NullSafeTrim() ?? ""),
                new SqlParameter("@DLNumber", jurorStage.DLNumber.NullSafeTrim() ?? ""),
                new SqlParameter("@SSN", jurorStage.SSN.NullSafeTrim() ?? ""),
                new SqlParameter("@VoterCrossRefNum", jurorStage.VoterCrossRefNum.NullSafeTrim() ?? "")).ToList();
        }

        public void SetUpdateLoadingFlags()
        {
            // Marks every juror except those with status CREATED as LOADING, including inactive
            // ones. This marker is what SetUpdateRemoveFlags later acts on.
            string strupdate = "Update Juror Set LoadStatus='LOADING' Where LoadStatus<>'CREATED'";

            _dbContext.DataBase.ExecuteSqlCommand(strupdate);
        }

        /// <summary>
        /// Any juror still LOADING at this point becomes REMOVED and inactive, so this must run
        /// after the load has restamped the jurors it matched.
        /// </summary>
        public void SetUpdateRemoveFlags()
        {
            var now = DateTime.Now;

            string strupdate = @"Update Juror Set LoadStatus='REMOVED', Active=0 WHERE LoadStatus='LOADING' ";

            _dbContext.DataBase.ExecuteSqlCommand(strupdate);

            // Records a "Removed From Load" history row for every juror marked REMOVED and inactive.
            strupdate = @"
                        insert into History (JurorId, ActivityDate, Description, CreateByUserId, CreateDate, ModifyByUserId, ModifyDate, Notes, ActivityUserId, PoolJurorId)
                        select id as JurorId,GETDATE() as ActivityDate,'Removed From Load' as Description, 
                                " + _loggedinUserId.ToString() + @" as CreateByUserId,GETDATE() as CreateDate,
                                " + _loggedinUserId.ToString() + @" as ModifyByUserId,GETDATE() as ModifyDate,'Marked InActive - No Match Found' as Notes,
                                " + _loggedinUserId.ToString() + @" as ActivityUserId,0 as PoolJurorId
 
                         from Juror

                         where LoadStatus='REMOVED' and Active=0
                    ";

            _dbContext.DataBase.ExecuteSqlCommand(strupdate);
        }

        /// <summary>
        /// TRUNCATE clears the whole staging table at once, with no filter.
        /// </summary>
        public void DeleteAllJurorStages()
        {
            string delcmd = @"truncate table jurorstage ";

            _dbContext.DataBase.ExecuteSqlCommand(delcmd);
        }

        /// <summary>
        /// Runs LoadJurors with the import type, the user id and the RemoveJurorsNotLoaded flag as
        /// 1 or 0 embedded in the text. The workstation name is passed as a parameter, or as an
        /// empty string when ComputerName returns null.
        /// </summary>
        public void LoadJurorsUsingStoredProc(int importType, Retriever settings, ImportSubmission importSubmission)
        {
            string cmd = @"         [LoadJurors] @ImportType = " + importType.ToString() +
                                   @", @JurorImportUserId = " + _loggedinUserId.ToString() +
                                   @", @workstationName = @workstationName" +
                                   @", @RemoveJurorsNotLoaded = " + (importSubmission.RemoveJurorsNotLoaded ? "1" : "0");

            var origtimeout = _dbContext.GetTimeOut();

            try
            {
                // Raises the context timeout to 24 * 60 = 1440 units for this call only, because
                // the load can run long.
                _dbContext.SetTimeOut((24 * 60));
                _dbContext.DataBase.ExecuteSqlCommand(cmd, new SqlParameter("@workstationName", OSVersionInfo.ComputerName() ?? ""));
            }
            finally
            {
                try
                {
                    // Restores the original timeout in finally. Any error from the restore is
                    // swallowed, so an exception from the load itself still propagates.
                    _dbContext.SetTimeOut(origtimeout);
                }
                catch { }
            }
        }

        public void CleanStageData(int importType)
        {
            // Runs the CleanStageData procedure for the given import type, with the number
            // embedded in the text.
            _dbContext.DataBase.ExecuteSqlCommand(" [CleanStageData] @ImportType = " + importType.ToString());
        }

        public List<LogInfo> GetImportLogInfo(FilterLogInfo filter)
        {
            // Returns up to Top log rows for one source and workstation, starting from StartingId
            // and newest first. For example, Top 50 with StartingId 1000 gives at most 50 rows
            // with id of 1000 or more, highest id first. A null source or workstation is compared
            // as an empty string.
            var logsql = "select top " + filter.Top.ToString() + " * from loginfo WITH (NOLOCK) where logsource=@logsource and workstationname=@workstationname and id>=" + filter.StartingId.ToString() + " order by id desc";

            var logs = _dbContext.DataBase.SqlQuery<LogInfo>(logsql,
                new SqlParameter("@logsource", filter.LogSource ?? ""),
                new SqlParameter("@workstationname", filter.WorkStationName ?? ""));

            return logs.ToList();
        }


        /// <summary>
        /// Reads up to limit staged rows without locks. With no ORDER BY, which rows come back is
        /// not fixed.
        /// </summary>
        public List<JurorStage> GetStageJurors(int limit)
        {
            var sql = "select top " + limit.ToString() + " * from jurorstage WITH (NOLOCK)";

            IEnumerable<JurorStage>  jurors = _dbContext.DataBase.SqlQuery<JurorStage>(sql);

            return jurors.ToList();
        }
    }
}
