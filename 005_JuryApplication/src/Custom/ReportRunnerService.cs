/*
 * Runs, imports, stores and lists reports for the logged-in user. Init passes the user id to every
 * dependency and passes the service endpoint only to the image management service, which does the
 * actual file reads and writes. An import loads a DTO from an XML file or takes one directly,
 * upserts the report and its parameters by code, then writes the report file bytes to a folder
 * built from two settings. Listing checks rights through the permission service, so its result
 * depends on the user given to Init.
 */
using System.Linq;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Transactions;
using System;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Jury.Domain.DTOs;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;

namespace Jury.Application.Custom
{

    /// <summary>
    /// Represents the offering of services related to Report.
    /// </summary>

    public class ReportRunnerService : IReportRunnerService
	{

        private IReportRunnerRepository _reportRunnerRepository;
        private ISettingRepository _settingRepository;
		private IReportRepository _reportRepository;
		IPermissionService _permissionService;
		IImageManagementService _imageManagementService;

		private long _loggedinUserId;

		public ReportRunnerService(IReportRunnerRepository searchRepository,

			ISettingRepository settingRepository,
			IReportRepository reportRepository,
			IPermissionService permissionService,
			IImageManagementService imageManagementService
			)
		{
			_reportRunnerRepository = searchRepository;
            _settingRepository = settingRepository;
			_reportRepository = reportRepository;
			_permissionService = permissionService;
			_imageManagementService = imageManagementService;
        }

		public void Init(long loggedinUserId, string serviceEndPoint)
		{
			_loggedinUserId = loggedinUserId;
			_reportRunnerRepository.Init(loggedinUserId);
			_settingRepository.Init(loggedinUserId);
			_reportRepository.Init(loggedinUserId);
			_permissionService.Init(loggedinUserId);
			_imageManagementService.Init(loggedinUserId, serviceEndPoint);


		}

        /// <summary>
        /// The repository builds the report's data table, and DataTableConverter turns it into
        /// bytes.
        /// </summary>
        public byte[] GetReportDataTableAsBytes(Report report)
        {
            return DataTableConverter.ConvertDataTableToByteArray(_reportRunnerRepository.GetReportDataTable(report));
        }

        public void ImportReport(string file)
        {
            ReportDTO dto = ReportDTO.LoadXMLFromFile(file);

            ImportReport(dto);

        }


        /// <summary>
        /// Matches an existing report by code, trimmed and compared case-insensitively. A new
        /// report gets zero ids on itself and on its parameters. An existing one keeps its stored
        /// id, and each imported parameter reuses the id of the stored parameter whose Parameter
        /// compares equal, otherwise zero. SingleOrDefault throws when two stored parameters
        /// compare equal to one imported parameter.
        /// </summary>
        public void ImportReport(ReportDTO dto)
        {
            var populatedOrderGroup = ReportDTO.GetDomainEntityFromDTO(dto);
            var entityInstance = _reportRepository.GetAll().Where(t => t.Code.NullSafeTrim().ToLower() == dto.Code.NullSafeTrim().ToLower()).FirstOrDefault();
            if (entityInstance == null)
            {
                entityInstance = populatedOrderGroup;
                entityInstance.Id = 0;
                foreach (ReportParameter child in entityInstance.ReportParameters)
                {
                    child.ReportId = 0;
                    child.Id = 0;
                }
            }
            else
            {
                foreach (ReportParameter childToImport in populatedOrderGroup.ReportParameters)
                {
                    var existingChild = entityInstance.ReportParameters.SingleOrDefault(t => t.Parameter.CompareValue() == childToImport.Parameter.CompareValue());
                    if (existingChild == null)
                        childToImport.Id = 0;
                    else
                        childToImport.Id = existingChild.Id;
                }
                long parentId = entityInstance.Id;
                entityInstance = populatedOrderGroup;
                entityInstance.Id = parentId;
                foreach (ReportParameter child in entityInstance.ReportParameters)
                {
                    child.ReportId = parentId;
                }
            }
            if (entityInstance.Id == 0)
            {
                _reportRepository.Add(entityInstance);
            }
            else
            {
                _reportRepository.Modify(entityInstance);
            }
            // The database row is saved before the file is written, so a failed file write leaves
            // the saved row in place.
            _reportRepository.UnitofWork.Save();

            SaveReportFile(entityInstance, dto.CrystalReport);
        }

        public void SaveReportFile(Report report, byte[] ba)
        {
            // Only reports that have a code and are Crystal or SSRS get a file; any other report
            // returns before the settings are read.
            if (report.Code.IsEmpty() || (!report.IsCrystalReport() && !report.IsSSRS()) )
                return;
          
            // Both settings must exist, because a missing key makes FirstOrDefault return null and
            // reading SettingValue then throws. The two values are joined with no separator, so
            // share "S", path "P/" and code "R1" give the folder "SP/" and a file named "R1" plus
            // the report extension.
            string share = _settingRepository.GetAll().Where(x => x.SettingKey == "ReportsShare").FirstOrDefault().SettingValue;
            string sPath = _settingRepository.GetAll().Where(x => x.SettingKey == "ReportsPath").FirstOrDefault().SettingValue;
            string path = share + sPath;
            string filepath = string.Format("{0}{1}.{2}", path, report.Code, report.GetReportExtension());
            int retries = 0;
            // The counter throws on the fourth failure, so the save is tried at most four times
            // with no pause between attempts, and the last exception propagates unchanged.
            while (true)
            {
                try
                {
                    _imageManagementService.SaveFile(path, report.Code + "." + report.GetReportExtension(), ba);
                    TraceLogging.LogInfo("Report File Saved: " + filepath + " bytes=" + ba.Length.ToString());
                    break;
                }
                catch (Exception)
                {
                    retries++;
                    if (retries > 3)
                        throw;
                }
            }
        }

        /// <summary>
        /// Builds the same path as SaveReportFile but does not check the report type. A null result
        /// from the image service is logged and returned as null.
        /// </summary>
        public byte[] GetReportFile(Report report)
        {
            if (report.Code.IsEmpty())
                return null;

            string share = _settingRepository.GetAll().Where(x => x.SettingKey == "ReportsShare").FirstOrDefault().SettingValue;
            string sPath = _settingRepository.GetAll().Where(x => x.SettingKey == "ReportsPath").FirstOrDefault().SettingValue;
            string path = share + sPath;
            string filepath = string.Format("{0}{1}.{2}", path, report.Code, report.GetReportExtension());
   

            var result = _imageManagementService.GetFile(filepath);
            if (result == null)
                TraceLogging.LogInfo("Report File NOT Loaded");
            else
                TraceLogging.LogInfo("Report File Loaded, bytecount= " + result.Length.ToString());
            return result;
        }

        /// <summary>
        /// Returns active reports ordered by Description. A report with no RightName is listed for
        /// everyone; otherwise the logged-in user must hold that right.
        /// </summary>
        public List<Report> GetReports()
        {
            List<Report> results = new List<Report>();

            foreach (var t in _reportRepository.GetAll().Where(t => t.Active.GetValueOrDefault(false)).OrderBy(t => t.Description).ToList())
            {
                if (t.Active.GetValueOrDefault(false))
                {
                    if (t.RightName.IsEmpty())
                    {
                        results.Add(t);
                    }
                    else if (_permissionService.DoesHavePermission(t.RightName))
                    {
                        results.Add(t);
                    }
                }
            }
            return results.ToList();
        }
    }
}
