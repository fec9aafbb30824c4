/*
 * Adapts a long list of application service interfaces to one remote main-module service by
 * forwarding each call. Each method reads the shared active connection from ConnectionSingleton
 * and gets a service from GetMainModuleService. It initializes that service with the connection's
 * security token, user name, user id and imageservice_endpoint_address, then calls the matching
 * remote operation with the token and user name placed before the caller's own arguments. The
 * accessor properties return this instance, so one object serves every interface. Logon sets the
 * active connection and the other methods here read it; GetWCFVersion is the one method here that
 * retries on failure.
 */
using System;
using System.Collections.Generic;
using Jury.Application.Custom;
using Jury.Infrastructure.CrossCutting.Utilities.Imaging;
using Jury.Application;


using Jury.Domain.Entities;
using Jury.Domain.DTOs;
using Jury.Domain;
using Jury.Application.CRUD;
using System.ServiceModel;
namespace Jury.ServiceAgent.Providers
{
    public partial class WCFConnectionProvider : IServiceLocatorProvider, IFeeCalculationService, IImageManagementService, ILogonService, IPermissionService, IReportRunnerService, IUserPreferenceManagementService, IVenireService, ICheckinService, IPanelManagementService, IJurorManagementService, IPaymentService, IImportService, IRandomService, IJuryWindowsService, IQuestionnaireManagementService, 
        #region crud
        IAddressCheckService, IAuditService, ICaseEventService, ICloseOutService, ICourtRoomService, IDocumentService, IDocumentImageService, IDocumentTypeService, IFeeService, IFeeDisbursementService, IGLNumberService, IHistoryService, IJudgeService,
        IJudgeUserService, IJurisdictionService, IJurorService, IJurorStageService, IJurorStatusService, ILogInfoService, ILookupListService, INoteService, INotificationService, IPanelService, IPanelAttendanceService, IPanelAttendanceJurorService, IPanelJurorService,
        IPanelJurorStatusService, IPanelStatusService, IPanelTypeService, IPaymentBatchService, IPaymentCheckService, IPoolService, IPoolAttendanceService, IPoolAttendanceJurorService, IPoolGroupService, IPoolJurorService, IPoolJurorStatusService,
        IPoolTypeService, IQuestionnaireService, IQuestionnaireItemService, IQuestionnaireResponseService, IReportService, IReportParameterService, IRightService,
        IRoleService, IRoleRightService, IRoleUserService, ISequenceNumberService, ISettingService, IUserService, IUserPreferenceService, IVersionInfoService, IWorkStationService, IZipCodeService
#endregion
    {
        // Returns the remote site version and repeats the whole get, initialize and query sequence
        // after any exception. Each pass reads the active connection again, so a connection that
        // changes between attempts is used on the next pass.
        public string GetWCFVersion()
        {
            // Counts failed attempts. Trace: failures one to three raise it to 1, 2 and 3, none of
            // which is above 3, so the loop tries again; a fourth failure makes it 4 and the
            // exception is rethrown, so there are at most four attempts in total.
            int errorCounter = 0;

            // The loop ends only by returning a version or by the throw in the catch block, and
            // there is no delay between attempts.
            while (true)
            {
                try
                {
                    // If ActiveConnection is null, reading its members throws inside the try
                    // block, so that case is counted and retried the same way as a remote failure.
                    IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
                    CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                        ConnectionSingleton.Instance.ActiveConnection.UserName,
                        ConnectionSingleton.Instance.ActiveConnection.UserID,
                        ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

                    var version = CRUD.GetWCFSiteVersion(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
                    // A successful call returns at once, so errorCounter is never reset and only
                    // counts within this one invocation.
                    return version;
                }
                catch (Exception exc)
                {
                    errorCounter++;
                    // The rethrown exception copies the last failure's message and keeps that
                    // failure as its InnerException; the earlier failures are dropped.
                    if (errorCounter > 3)
                        throw new Exception(exc.Message, exc);
                }
            }
        }

        #region IFeeCalculationService
        // Returns this instance typed as the fee calculation interface; the other accessor
        // properties follow the same pattern, so callers reach every service through one shared
        // object.
        public IFeeCalculationService FeeCalculationService
        {
            get { return this; }
        }
        // Sends one case fee to the remote CheckCaseFee operation. Like every forwarding method
        // below, it catches nothing, so transport or server errors reach the caller directly.
        public void CheckCaseFee(CaseFee fee) {
            // The service is requested and initialized inside the method rather than kept in a
            // field, so each request uses whichever connection is active at that moment.
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            // Initialization must come before the remote call. It hands over the token, user name,
            // user id and imageservice_endpoint_address of the active connection.
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            // The token and user name are read again from the singleton here, so both the
            // initialization and the call use the active connection's current values.
            CRUD.CheckCaseFee(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, fee);
        }
        // Forwards a whole case so its fees are updated remotely. Only the token and user name go
        // with the call itself; the user id is given only during initialization.
        public void UpdateCaseFees(Case caseitem)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            CRUD.UpdateCaseFees(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, caseitem);
        }

        // Narrower form of UpdateCaseFees that sends the case together with one specific fee.
        public void UpdateCaseFee(Case caseitem, CaseFee caseFee)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            CRUD.UpdateCaseFee(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, caseitem, caseFee);
        }
        #endregion

        #region IImportService

        // Forwards a fee DTO for import. importGLs is passed through unchanged, and the remote
        // ImportFee decides what it does.
        public void ImportFee(FeeDTO dto, bool importGLs)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            CRUD.ImportFee(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, dto, importGLs);
        }
        // Makes a remote Refresh call that carries only the caller's identity; no local state
        // changes here.
        public void Refresh()
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            CRUD.Refresh(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
        }
        // Returns the fee list exactly as the remote GetFees returns it, with no filtering here.
        public List<Fee> GetFees()
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.GetFees(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
        }
        #endregion

        #region IImageManagementService
        public IImageManagementService ImageManagementService
        {
            get { return this; }
        }

        // The two GetImage overloads are chosen by the argument's compile-time type. A
        // DocumentImage reference goes to GetImageByDocumentImage and an IImage reference goes to
        // GetImageByInterface.
        public byte[] GetImage(DocumentImage image)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.GetImageByDocumentImage(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, image);
        }
        // A caller that holds only an IImage reference reaches this overload even when the object
        // at run time is a more specific type.
        public byte[] GetImage(IImage image)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.GetImageByInterface(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, image);
        }
        // Saving by juror maps to the remote SaveDocumentImagesByCase, and the Document overload
        // below maps to SaveDocumentImagesByDocument.
        public void SaveDocumentImages(Juror juror)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            CRUD.SaveDocumentImagesByCase(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, juror);
        }
        public void SaveDocumentImages(Document doc)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            CRUD.SaveDocumentImagesByDocument(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, doc);
        }
        // The four UpdateImage overloads cover two image kinds and two payload kinds, raw bytes or
        // a file string, and each pair maps to its own remote operation.
        public void UpdateImage(DocumentImage docImage, byte[] bytes)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            CRUD.UpdateImageByByteArray(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, docImage, bytes);
        }
        // The file string is forwarded as it is, so the remote UpdateImageByFile, not this method,
        // decides how it is interpreted.
        public void UpdateImage(DocumentImage docImage, string file)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            CRUD.UpdateImageByFile(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, docImage, file);
        }
        public void UpdateImage(IImage docImage, byte[] bytes)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            CRUD.UpdateImageByInterfaceBA(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, docImage, bytes);
        }

        // Interface and file combination, forwarded to UpdateImageByInterfaceFile with the string
        // unchanged.
        public void UpdateImage(IImage docImage, string file)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            CRUD.UpdateImageByInterfaceFile(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, docImage, file);
        }
        // GetPDF and GetMultiPageTiff each accept either an IImages value or a Document and return
        // the bytes from the matching remote operation.
        public byte[] GetPDF(IImages doc)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.GetPDFByInterface(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, doc);
        }
        public byte[] GetPDF(Document doc)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.GetPDFByDocument(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, doc);
        }
        public byte[] GetMultiPageTiff(IImages doc)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.GetMultiPageTiffByInterface(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, doc);
        }
        public byte[] GetMultiPageTiff(Document doc)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.GetMultiPageTiffByDocument(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, doc);
        }
        // Fetches a file by name through the remote GetFile. The string is not checked or changed
        // before it is sent.
        public byte[] GetFile(string file)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.GetFile(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, file);
        }
        // Sends share, file and bytes to the remote SaveFile in that order. Swapping share and
        // file would still compile because both are strings.
        public void SaveFile(string share, string file, byte[] ba)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            CRUD.SaveFile(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, share, file, ba);
        }
        #endregion

        #region ILogonService

        // Returns this instance for logon. Logon is the one method here that replaces
        // ConnectionSingleton's active connection.
        public ILogonService LogonService
        {
            get { return this; }
        }
        // Authenticates the given connection and, on success, installs the connection returned by
        // the server as the active one for every later call.
        public JuryConnection Logon(JuryConnection connection)
        {
            // The service is built from the incoming connection, while the identity arguments
            // below still come from the connection that is currently active.
            IMainModuleService CRUD = GetMainModuleService(connection);
            // Uses Init instead of InitWithEndpoint. The first argument is the literal "logon",
            // the user name comes from the active connection and the user id from the incoming
            // one, and no image endpoint is passed.
            CRUD.Init("logon", ConnectionSingleton.Instance.ActiveConnection.UserName, connection.UserID);

            //Perform the login
            connection = CRUD.Logon(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, connection);

            //If we've successfully logged on then make this the active connection
            if (connection.LoginAttempResult)
                ConnectionSingleton.Instance.ActiveConnection = connection;

            // The connection is returned even when the attempt failed, so callers must check
            // LoginAttempResult themselves. A failed attempt leaves the previous active connection
            // in place.
            return connection;
        }
        // Asks the server to run its database updates under the active identity. Nothing is
        // returned, so failures show up only as exceptions.
        public void PerformDBUpdates()
        {

            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            CRUD.PerformDBUpdates(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);

        }
        // Ends the session remotely but leaves ConnectionSingleton's active connection as it is,
        // so later calls on this object still send the same token and user name.
        public void LogOff()
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            CRUD.LogOff(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
        }

        // Looks up a user by login and password on the server. The request itself is identified by
        // the active connection's token and user name, not by the login being checked.
        public GetUserAttempt GetUserByLoginAndPassword(string login, string passWord)
        {

            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.GetUserByLoginAndPassword(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, login, passWord);
        }
        #endregion

        #region IPermissionService

        // Permission checks go to the server on every call; no result is cached here.
        public IPermissionService PermissionService
        {
            get { return this; }
        }

        // Checks a named permission for an explicit Login value instead of the active user,
        // through DoesHavePermissionWithLogin.
        public bool DoesHavePermission(string permission, long Login)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.DoesHavePermissionWithLogin(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, permission, Login);
        }
        // String form with no login argument, so only the active token and user name identify
        // whose rights are checked.
        public bool DoesHavePermission(string permission)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.DoesHavePermission(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, permission);
        }
        // Typed form that passes a RightConstants value to DoesHavePermissionRightConstant, so
        // callers do not spell the permission as a string.
        public bool DoesHavePermission(RightConstants permission)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.DoesHavePermissionRightConstant(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, permission);
        }
        #endregion

        #region IReportRunnerService
        public IReportRunnerService ReportRunnerService
        {
            get { return this; }
        }
        // Downloads a report's stored file as bytes; SaveReportFile below is the upload
        // counterpart and takes the same Report plus the bytes.
        public byte[] GetReportFile(Report report)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.GetReportFile(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, report);
        }

        public void SaveReportFile(Report report, byte[] ba)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            CRUD.SaveReportFile(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, report, ba);
        }

        // Import overloads: a ReportDTO goes to the remote ImportReport, and a file string goes to
        // ImportReportFile.
        public void ImportReport(ReportDTO dto)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            CRUD.ImportReport(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, dto);
        }
        public void ImportReport(string file)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            CRUD.ImportReportFile(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, file);
        }
        // Returns the remote report list as received.
        public List<Report> GetReports()
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.GetReports(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
        }
        // Initializes the service twice. The first pass uses the active connection like every
        // other method; the second runs on the same service with the caller's user id and service
        // endpoint, keeping the active token and user name.
        public void Init(long loggedinUserId, string serviceEndPoint)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            // This second call is the one whose user id and endpoint the caller sets. Nothing is
            // returned, and the active connection in the singleton is not changed.
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId, serviceEndPoint);
        }
        // Returns the report's data table already converted to bytes on the remote side, which
        // decides the format.
        public byte[] GetReportDataTableAsBytes(Report report)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.GetReportDataTableAsBytes(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, report);
        }
        #endregion

        #region IUserPreferenceManagementService
        // The preference overloads differ in which user they address: those that take userId name
        // a user explicitly, and the rest act for the active connection's user.
        public IUserPreferenceManagementService UserPreferenceManagementService
        {
            get { return this; }
        }
        // Reads a preference for an explicit userId through GetPreferenceID rather than for the
        // active user.
        public string GetPreference(string key, long userId)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.GetPreferenceID(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, key, userId);
        }
        // Writes a preference for an explicit userId through SavePreferenceID.
        public void SavePreference(string key, string value, long userId)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            CRUD.SavePreferenceID(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, key, value, userId);
        }

        // Two-string form that saves for the active user through SavePreference. Because a
        // three-string overload exists, adding a third string argument selects the category form,
        // not a user form.
        public void SavePreference(string key, string value)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            CRUD.SavePreference(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, key, value);
        }
        // Category form, forwarded to SavePreferenceCat with the category after the key and value.
        public void SavePreference(string key, string value, string category)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            CRUD.SavePreferenceCat(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, key, value, category);
        }
        // Reads the active user's value for key through the remote GetPreference.
        public string GetPreference(string key)
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.GetPreference(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, key);
        }
        // Fetches the active user's location preference through its own remote operation, which
        // takes no key argument.
        public string GetUserLocationPreference()
        {
            IMainModuleService CRUD = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            CRUD.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            return CRUD.GetUserLocationPreference(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
        }
        #endregion

    }
}
