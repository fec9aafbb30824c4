/*
 * Runs juror imports through staging rows, a bulk load done by a stored procedure, and a
 * single-row path. That path matches a staged juror against existing jurors and either adds a new
 * juror or updates the match. Init must run first so that every repository knows the user.
 * Settings, the default status and the felon and deceased status ids are looked up once and cached
 * on the instance. ImportSubmission carries the import type and collects progress messages during
 * a bulk load.
 */
using System.Collections.Generic;
using System.Linq;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;

namespace Jury.Application.Custom
{
    public class ImportService : IImportService
    {
        IImportServiceRepository _importServiceRepository;
        IJurorRepository _jurorRepository;
        IJurorStageRepository _jurorStageRepository;
        ISettingRepository _settingRepository;
        IJurorStatusRepository _jurorStatusRepository;
        long _loggedinUserId;
        Setting.Retriever _retriever;
        /// <summary>
        /// Set by ImportJurors(ImportSubmission), or created empty the first time the
        /// ImportSubmission property is read.
        /// </summary>
        ImportSubmission _importSubmission;
        JurorStatus _defaultStatus;
        /// <summary>
        /// Zero means the id has not been resolved yet; the felony and deceased ids use the same
        /// rule.
        /// </summary>
        long _defaultStatusID;
        long _felonyStatusId;
        long _deceased;

        public ImportService(IImportServiceRepository importServiceRepository, IJurorRepository jurorRepository, IJurorStageRepository jurorStageRepository,
            ISettingRepository settingRepository, IJurorStatusRepository jurorStatusRepository)
        {
            _importServiceRepository = importServiceRepository;
            _jurorRepository = jurorRepository;
            _jurorStageRepository = jurorStageRepository;
            _settingRepository = settingRepository;
            _jurorStatusRepository = jurorStatusRepository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _importServiceRepository.Init(loggedinUserId);
            _jurorRepository.Init(loggedinUserId);
            _jurorStageRepository.Init(loggedinUserId);
            _settingRepository.Init(loggedinUserId);
            _jurorStatusRepository.Init(loggedinUserId);

        }

        Setting.Retriever Settings
        {
            get
            {
                // Built once from every stored setting; setting changes made after that are not
                // seen by this instance.
                if (_retriever == null)
                {
                    _retriever = new Setting.Retriever(_settingRepository.GetAll());
                }
                return _retriever;
            }
        }

        public void DeleteAllJurorStages()
        {
            _importServiceRepository.DeleteAllJurorStages();
        }

        public void AddToJurorStage(List<JurorStage> jurors)
        {
            foreach (var juror in jurors)
            {
                _jurorStageRepository.Add(juror);
            }
            // All added rows are written by one Save after the loop, through the setting
            // repository's unit of work.
            _settingRepository.UnitofWork.Save();
        }


        public ImportSubmission ImportSubmission
        {
            get
            {
                if (_importSubmission == null)
                {
                    _importSubmission = new ImportSubmission();
                }
                return _importSubmission;
            }
        }


        public ImportSubmission ImportJurors(ImportSubmission importSubmission)
        {
            // The submission is stored first, because the bulk load reads its import type and
            // reports messages through the ImportSubmission property.
            _importSubmission = importSubmission;
            List<JurorStage> jurorStages = null;
            // The list argument is null; the overload below does not read it.
            ImportJurors(jurorStages);
            return ImportSubmission;
        }

        public void ImportJurors(List<JurorStage> jurorStages)
        {

            ImportSubmission.RaiseMessage("Starting Import...");
            TraceLogging.LogInfo("Starting Import...");

            // The whole load runs in the repository's stored procedure, which receives the import
            // type as an int, the cached settings and the submission for messages.
            _importServiceRepository.LoadJurorsUsingStoredProc(ImportSubmission.ImportTypeAsInt, Settings, ImportSubmission);

            TraceLogging.LogInfo("Finished Import");
        }

        public List<JurorStage> GetStageJurors(int limit)
        {
            // A limit of zero or less returns every staged row; a positive limit goes to the
            // repository's limited query.
            if (limit <= 0)
            {
                return _jurorStageRepository.GetAll();
            }
            return _importServiceRepository.GetStageJurors(limit);
        }

        public void ImportJuror(JurorStage jurorStage)
        {
            // Passes 0 as the import type, so the switches below act on ImportStatusType value 0.
            ImportJuror(jurorStage, 0);
        }
        public void ImportJuror(JurorStage jurorStage, ImportStatusType importType)
        {
            // Candidates come from the repository's match search using the cached settings, and
            // each one carries a MatchScore.
            var jurors = FindMatchingJurors(jurorStage);

            Juror juror = null;

            // Exactly one candidate is used as it is. With several, MatchPoint_MatchingLogic
            // decides. With no candidates, or when no candidate is picked, a new juror is created.
            if (jurors != null && jurors.Count == 1)
            {
                juror = jurors[0];
            }
            else if (jurors != null && jurors.Count > 1)
            {
                int highscore = 0;
                int highscorecount = 0;
                // The top score and the number of candidates that share it are computed only for
                // logic 2 and 3.
                if (Settings.MatchPoint_MatchingLogic > 1)
                {
                    foreach (var j in jurors)
                    {
                        if (j.MatchScore > highscore)
                        {
                            highscore = j.MatchScore;
                        }
                    }
                    foreach (var j in jurors.Where(t => t.MatchScore == highscore))
                    {
                        highscorecount++;
                    }
                }
                switch (Settings.MatchPoint_MatchingLogic)
                {
                    // Logic 0 and 1 never pick among several candidates, so a new juror is added.
                    case 0:
                        break;
                    case 1:
                        break;
                    // Logic 2 always picks a candidate: the single top scorer, or on a tie the one
                    // with the highest Id. Scores 5, 8 and 8 on ids 10, 11 and 12 pick id 12.
                    case 2:
                        {
                            if (highscorecount == 1)
                            {
                                juror = jurors.First(t => t.MatchScore == highscore);
                            }
                            else
                            {
                                juror = jurors.OrderByDescending(t => t.Id).First(t => t.MatchScore == highscore);
                            }
                            break;
                        }
                    // Logic 3 picks only a unique top scorer. For scores 5, 8 and 8 it picks none,
                    // and a new juror is added.
                    case 3:
                        {
                            if (highscorecount == 1)
                            {
                                juror = jurors.First(t => t.MatchScore == highscore);
                            }
                            break;
                        }
                }
            }

            if (juror == null)
            {
                // A new juror is built from the staged row. Felon and deceased imports set that
                // status and excuse the juror permanently, while any other type takes the default
                // status. Each case records a history entry.
                juror = Juror.CreateNew(jurorStage);
                switch (importType)
                {
                    case ImportStatusType.Felon:
                        {
                            juror.JurorStatusId = FelonyStatusId;
                            juror.ExcusePermanently = true;
                            juror.AddHistory(_loggedinUserId, "Added By Felon Import", juror.DataSource, 0, 0, 0);
                            break;
                        }
                    case ImportStatusType.Deceased:
                        {
                            juror.JurorStatusId = DeceasedStatusId;
                            juror.ExcusePermanently = true;
                            juror.AddHistory(_loggedinUserId, "Added By Deceased Import", juror.DataSource, 0, 0, 0);
                            break;
                        }
                    case ImportStatusType.CurrentAndReturning:
                    default:
                        {
                            juror.JurorStatusId = DefaultStatusID;
                            juror.AddHistory(_loggedinUserId, "Added By Import", juror.DataSource, 0, 0, 0);
                            break;
                        }

                }
                _jurorRepository.Add(juror);
                _jurorRepository.UnitofWork.Save();
            }
            else
            {
                // The matched juror is reloaded by Id and copied, and the copy is what gets
                // modified and saved.
                juror = _jurorRepository.ById(juror.Id);
                juror = juror.Copy();
                switch (importType)
                {
                    case ImportStatusType.Felon:
                        {
                            // Status and history change only when the juror is not already a
                            // felon, so importing the same person again adds no repeated history
                            // entry; the deceased case works the same way.
                            if (juror.JurorStatusId != FelonyStatusId)
                            {
                                juror.JurorStatusId = FelonyStatusId;
                                juror.ExcusePermanently = true;
                                juror.AddHistory(_loggedinUserId, "Updated Status To Felon By Import", juror.DataSource, 0, 0, 0);
                            }
                            juror.UpdateAddressFieldsFromJurorStage(jurorStage, _loggedinUserId);
                            break;
                        }
                    case ImportStatusType.Deceased:
                        {
                            if (juror.JurorStatusId != DeceasedStatusId)
                            {
                                juror.JurorStatusId = DeceasedStatusId;
                                juror.ExcusePermanently = true;
                                juror.AddHistory(_loggedinUserId, "Updated Status To Deceased By Import", juror.DataSource, 0, 0, 0);
                            }
                            juror.UpdateAddressFieldsFromJurorStage(jurorStage, _loggedinUserId);
                            break;
                        }
                    case ImportStatusType.CurrentAndReturning:
                    default:
                        {
                            // Current and returning imports change only the address fields, never
                            // the status.
                            juror.UpdateAddressFieldsFromJurorStage(jurorStage, _loggedinUserId);
                            break;
                        }

                }
                _jurorRepository.Modify(juror);
                _jurorRepository.UnitofWork.Save();
            }


        }


        public List<LogInfo> GetImportLogInfo(FilterLogInfo filter)
        {
            return _importServiceRepository.GetImportLogInfo(filter);
        }

        JurorStatus DefaultStatus
        {
            get
            {
                if (_defaultStatus == null)
                {
                    // Looked up by the configured default status id; it stays null if no status
                    // has that id, and the lookup then runs again on each read.
                    _defaultStatus = _jurorStatusRepository.GetAll().FirstOrDefault(t => t.Id == Settings.DefaultJurorStatusID);
                }
                return _defaultStatus;
            }
        }

        public long DefaultStatusID
        {
            get
            {
                // While the default status is missing, this stays 0 and the lookup repeats on the
                // next read.
                if (_defaultStatusID == 0 && DefaultStatus != null)
                {
                    _defaultStatusID = DefaultStatus.Id;
                }
                return _defaultStatusID;
            }
        }
        public long FelonyStatusId
        {
            get
            {
                if (_felonyStatusId == 0)
                {
                    // Taken from the status whose ProgramControl compares equal to
                    // "convictedfelon", then cached because the id is no longer 0.
                    _felonyStatusId = _jurorStatusRepository.GetAll().FirstOrDefault(t => t.ProgramControl.CompareValue() == "convictedfelon").Id;
                }
                return _felonyStatusId;
            }
        }

        public long DeceasedStatusId
        {
            get
            {
                if (_deceased == 0)
                {
                    // Same lookup as the felony id, using the "decs" program control.
                    _deceased = _jurorStatusRepository.GetAll().FirstOrDefault(t => t.ProgramControl.CompareValue() == "decs").Id;
                }
                return _deceased;
            }
        }

        List<Juror> FindMatchingJurors(JurorStage jurorStage)
        {
            return _importServiceRepository.FindMatch(jurorStage, Settings);
        }

    }


}
