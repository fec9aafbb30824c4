/*
 * Client-side WCF proxy calls for the jury service, covering document and file transfer, logon and
 * permissions, preferences, reports, pools, panels, attendance, address checks, report parameters
 * and rights. Most operations appear twice, as a blocking method and as a Task-returning twin.
 * Every method takes the security token and user name first and hands all of its arguments
 * unchanged to the Channel that ClientBase builds from its endpoint configuration. No method here
 * checks arguments, keeps state of its own or catches errors, so timeouts, communication failures
 * and service faults reach the caller directly. The only shared state is the ClientBase instance
 * itself: if a call leaves its channel faulted, later calls on the same client fail until a new
 * client is created.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Jury.Domain.DTOs;
using Jury.Domain.Entities;

namespace Jury.ServiceAgent;

public partial class MainModuleServiceClient : ClientBase<IMainModuleService>, IMainModuleService
{
    /// <summary>
    /// Sends the Document to the service and returns whatever bytes it answers with; nothing here
    /// checks that the array is non-null or non-empty before the caller uses it.
    /// </summary>
    public byte[] GetPDFByDocument(string securityToken, string userName, Document doc)
    {
        // Channel is the typed proxy that ClientBase exposes; if Open was not called first, the
        // first call on a fresh client opens the channel itself.
        return Channel.GetPDFByDocument(securityToken, userName, doc);
    }

    /// <summary>
    /// Returns the channel's task without awaiting it, so this wrapper adds no continuation of its
    /// own and the caller's await is where the service's result or error is observed.
    /// </summary>
    public Task<byte[]> GetPDFByDocumentAsync(string securityToken, string userName, Document doc)
    {
        return Channel.GetPDFByDocumentAsync(securityToken, userName, doc);
    }

    /// <summary>
    /// Takes the document as object, so the argument's runtime type must be one the contract's
    /// serializer knows; an unknown type fails while the message is being built, before the service
    /// is reached.
    /// </summary>
    public byte[] GetMultiPageTiffByInterface(string securityToken, string userName, object doc)
    {
        return Channel.GetMultiPageTiffByInterface(securityToken, userName, doc);
    }

    public Task<byte[]> GetMultiPageTiffByInterfaceAsync(string securityToken, string userName, object doc)
    {
        return Channel.GetMultiPageTiffByInterfaceAsync(securityToken, userName, doc);
    }

    /// <summary>
    /// Same kind of request as the object-typed overload above, but typed to Document, so the
    /// compiler rather than the serializer rejects a wrong argument type.
    /// </summary>
    public byte[] GetMultiPageTiffByDocument(string securityToken, string userName, Document doc)
    {
        return Channel.GetMultiPageTiffByDocument(securityToken, userName, doc);
    }

    public Task<byte[]> GetMultiPageTiffByDocumentAsync(string securityToken, string userName, Document doc)
    {
        return Channel.GetMultiPageTiffByDocumentAsync(securityToken, userName, doc);
    }

    /// <summary>
    /// The file string is passed exactly as given, so any rules on what names or paths are allowed
    /// are applied only by the service.
    /// </summary>
    public byte[] GetFile(string securityToken, string userName, string file)
    {
        return Channel.GetFile(securityToken, userName, file);
    }

    public Task<byte[]> GetFileAsync(string securityToken, string userName, string file)
    {
        return Channel.GetFileAsync(securityToken, userName, file);
    }

    /// <summary>
    /// Sends the whole byte array in a single message together with the share and file strings, so
    /// the largest file that can be saved is limited by the binding's message size quotas, not by
    /// anything here.
    /// </summary>
    public void SaveFile(string securityToken, string userName, string share, string file, byte[] ba)
    {
        Channel.SaveFile(securityToken, userName, share, file, ba);
    }

    public Task SaveFileAsync(string securityToken, string userName, string share, string file, byte[] ba)
    {
        return Channel.SaveFileAsync(securityToken, userName, share, file, ba);
    }

    /// <summary>
    /// The JuryConnection crosses the wire as serialized data, so the argument is not updated in
    /// place; callers must keep the returned instance to see what the service filled in.
    /// </summary>
    public JuryConnection Logon(string securityToken, string userName, JuryConnection connection)
    {
        return Channel.Logon(securityToken, userName, connection);
    }

    public Task<JuryConnection> LogonAsync(string securityToken, string userName, JuryConnection connection)
    {
        return Channel.LogonAsync(securityToken, userName, connection);
    }

    /// <summary>
    /// Has no return value, so a failed logoff can only show up as an exception from the channel,
    /// never as a status value.
    /// </summary>
    public void LogOff(string securityToken, string userName)
    {
        Channel.LogOff(securityToken, userName);
    }

    public Task LogOffAsync(string securityToken, string userName)
    {
        return Channel.LogOffAsync(securityToken, userName);
    }

    /// <summary>
    /// Login and password travel as plain string arguments inside the message, so how they are
    /// protected in transit depends on the binding's transport or message security settings.
    /// </summary>
    public GetUserAttempt GetUserByLoginAndPassword(string securityToken, string userName, string login, string passWord)
    {
        return Channel.GetUserByLoginAndPassword(securityToken, userName, login, passWord);
    }

    public Task<GetUserAttempt> GetUserByLoginAndPasswordAsync(string securityToken, string userName, string login, string passWord)
    {
        return Channel.GetUserByLoginAndPasswordAsync(securityToken, userName, login, passWord);
    }

    /// <summary>
    /// Blocks until the service replies; if the server-side work outlasts the binding's send
    /// timeout, the client gets a TimeoutException even though the service may still be running the
    /// operation.
    /// </summary>
    public void PerformDBUpdates(string securityToken, string userName)
    {
        Channel.PerformDBUpdates(securityToken, userName);
    }

    public Task PerformDBUpdatesAsync(string securityToken, string userName)
    {
        return Channel.PerformDBUpdatesAsync(securityToken, userName);
    }

    /// <summary>
    /// Adds a long Login value to the permission check; the two permission methods below pass only
    /// the permission string or a RightConstants value.
    /// </summary>
    public bool DoesHavePermissionWithLogin(string securityToken, string userName, string permission, long Login)
    {
        return Channel.DoesHavePermissionWithLogin(securityToken, userName, permission, Login);
    }

    public Task<bool> DoesHavePermissionWithLoginAsync(string securityToken, string userName, string permission, long Login)
    {
        return Channel.DoesHavePermissionWithLoginAsync(securityToken, userName, permission, Login);
    }

    /// <summary>
    /// The permission is a free-form string, so a misspelt value is caught only by the service,
    /// whereas the typed overload below limits callers to RightConstants values.
    /// </summary>
    public bool DoesHavePermission(string securityToken, string userName, string permission)
    {
        return Channel.DoesHavePermission(securityToken, userName, permission);
    }

    public Task<bool> DoesHavePermissionAsync(string securityToken, string userName, string permission)
    {
        return Channel.DoesHavePermissionAsync(securityToken, userName, permission);
    }

    public bool DoesHavePermissionRightConstant(string securityToken, string userName, RightConstants permission)
    {
        return Channel.DoesHavePermissionRightConstant(securityToken, userName, permission);
    }

    public Task<bool> DoesHavePermissionRightConstantAsync(string securityToken, string userName, RightConstants permission)
    {
        return Channel.DoesHavePermissionRightConstantAsync(securityToken, userName, permission);
    }

    /// <summary>
    /// Returns the bytes the service holds for the Report; SaveReportFile below moves a Report and
    /// a byte array the other way.
    /// </summary>
    public byte[] GetReportFile(string securityToken, string userName, Report report)
    {
        return Channel.GetReportFile(securityToken, userName, report);
    }

    public Task<byte[]> GetReportFileAsync(string securityToken, string userName, Report report)
    {
        return Channel.GetReportFileAsync(securityToken, userName, report);
    }

    /// <summary>
    /// Like SaveFile, sends the entire array in one message, so report size is bounded by the
    /// binding's quotas.
    /// </summary>
    public void SaveReportFile(string securityToken, string userName, Report report, byte[] ba)
    {
        Channel.SaveReportFile(securityToken, userName, report, ba);
    }

    public Task SaveReportFileAsync(string securityToken, string userName, Report report, byte[] ba)
    {
        return Channel.SaveReportFileAsync(securityToken, userName, report, ba);
    }

    /// <summary>
    /// Imports from a ReportDTO built on the client, while ImportReportFile below sends only a
    /// string and leaves reading any content to the service.
    /// </summary>
    public void ImportReport(string securityToken, string userName, ReportDTO dto)
    {
        Channel.ImportReport(securityToken, userName, dto);
    }

    public Task ImportReportAsync(string securityToken, string userName, ReportDTO dto)
    {
        return Channel.ImportReportAsync(securityToken, userName, dto);
    }

    public void ImportReportFile(string securityToken, string userName, string file)
    {
        Channel.ImportReportFile(securityToken, userName, file);
    }

    public Task ImportReportFileAsync(string securityToken, string userName, string file)
    {
        return Channel.ImportReportFileAsync(securityToken, userName, file);
    }

    /// <summary>
    /// Returns the full list in one response, so a large set of reports counts against the
    /// binding's receive quota as a whole.
    /// </summary>
    public List<Report> GetReports(string securityToken, string userName)
    {
        return Channel.GetReports(securityToken, userName);
    }

    public Task<List<Report>> GetReportsAsync(string securityToken, string userName)
    {
        return Channel.GetReportsAsync(securityToken, userName);
    }

    /// <summary>
    /// The serviceEndPoint string is sent only as data; the address this client itself connects to
    /// comes from its ClientBase configuration and is not changed by this call.
    /// </summary>
    public void InitWithEndpoint(string securityToken, string userName, long loggedinUserId, string serviceEndPoint)
    {
        Channel.InitWithEndpoint(securityToken, userName, loggedinUserId, serviceEndPoint);
    }

    public Task InitWithEndpointAsync(string securityToken, string userName, long loggedinUserId, string serviceEndPoint)
    {
        return Channel.InitWithEndpointAsync(securityToken, userName, loggedinUserId, serviceEndPoint);
    }

    /// <summary>
    /// The data table arrives as raw bytes, so the caller must decode them in whatever format the
    /// service used to write them.
    /// </summary>
    public byte[] GetReportDataTableAsBytes(string securityToken, string userName, Report report)
    {
        return Channel.GetReportDataTableAsBytes(securityToken, userName, report);
    }

    public Task<byte[]> GetReportDataTableAsBytesAsync(string securityToken, string userName, Report report)
    {
        return Channel.GetReportDataTableAsBytesAsync(securityToken, userName, report);
    }

    /// <summary>
    /// Stores a key and value for an explicit userId; SavePreference below sends no id at all, and
    /// GetPreferenceID is the matching read for the same key and userId pair.
    /// </summary>
    public void SavePreferenceID(string securityToken, string userName, string key, string value, long userId)
    {
        Channel.SavePreferenceID(securityToken, userName, key, value, userId);
    }

    public Task SavePreferenceIDAsync(string securityToken, string userName, string key, string value, long userId)
    {
        return Channel.SavePreferenceIDAsync(securityToken, userName, key, value, userId);
    }

    public string GetPreferenceID(string securityToken, string userName, string key, long userId)
    {
        return Channel.GetPreferenceID(securityToken, userName, key, userId);
    }

    public Task<string> GetPreferenceIDAsync(string securityToken, string userName, string key, long userId)
    {
        return Channel.GetPreferenceIDAsync(securityToken, userName, key, userId);
    }

    /// <summary>
    /// Sends only key and value, so the preference is not tied to any userId passed by the caller.
    /// </summary>
    public void SavePreference(string securityToken, string userName, string key, string value)
    {
        Channel.SavePreference(securityToken, userName, key, value);
    }

    public Task SavePreferenceAsync(string securityToken, string userName, string key, string value)
    {
        return Channel.SavePreferenceAsync(securityToken, userName, key, value);
    }

    /// <summary>
    /// Adds a category string to the key and value; GetPreference below takes only a key, so it
    /// sends no category when reading a value back.
    /// </summary>
    public void SavePreferenceCat(string securityToken, string userName, string key, string value, string category)
    {
        Channel.SavePreferenceCat(securityToken, userName, key, value, category);
    }

    public Task SavePreferenceCatAsync(string securityToken, string userName, string key, string value, string category)
    {
        return Channel.SavePreferenceCatAsync(securityToken, userName, key, value, category);
    }

    public string GetPreference(string securityToken, string userName, string key)
    {
        return Channel.GetPreference(securityToken, userName, key);
    }

    public Task<string> GetPreferenceAsync(string securityToken, string userName, string key)
    {
        return Channel.GetPreferenceAsync(securityToken, userName, key);
    }

    /// <summary>
    /// Takes no key, only the token and user name; SaveUserLocationPreference below is the matching
    /// write with a single value string.
    /// </summary>
    public string GetUserLocationPreference(string securityToken, string userName)
    {
        return Channel.GetUserLocationPreference(securityToken, userName);
    }

    public Task<string> GetUserLocationPreferenceAsync(string securityToken, string userName)
    {
        return Channel.GetUserLocationPreferenceAsync(securityToken, userName);
    }

    public void SaveUserLocationPreference(string securityToken, string userName, string value)
    {
        Channel.SaveUserLocationPreference(securityToken, userName, value);
    }

    public Task SaveUserLocationPreferenceAsync(string securityToken, string userName, string value)
    {
        return Channel.SaveUserLocationPreferenceAsync(securityToken, userName, value);
    }

    /// <summary>
    /// Sends the logged-in user's id; InitWithEndpoint above sends the same id plus an endpoint
    /// string, and ReportParameterInit below has the same parameter list as this method.
    /// </summary>
    public void Init(string securityToken, string userName, long loggedinUserId)
    {
        Channel.Init(securityToken, userName, loggedinUserId);
    }

    public Task InitAsync(string securityToken, string userName, long loggedinUserId)
    {
        return Channel.InitAsync(securityToken, userName, loggedinUserId);
    }

    /// <summary>
    /// Returns nothing, so the caller's Pool object is not changed by this call; the pool has to be
    /// fetched again to see any changes the service made.
    /// </summary>
    public void RenumberPoolJurors(string securityToken, string userName, Pool pool)
    {
        Channel.RenumberPoolJurors(securityToken, userName, pool);
    }

    public Task RenumberPoolJurorsAsync(string securityToken, string userName, Pool pool)
    {
        return Channel.RenumberPoolJurorsAsync(securityToken, userName, pool);
    }

    /// <summary>
    /// Only the Pool argument identifies the pool, so the whole Pool object is serialized into the
    /// request even though a single int comes back.
    /// </summary>
    public int GetMaxJurorNumberForPool(string securityToken, string userName, Pool pool)
    {
        return Channel.GetMaxJurorNumberForPool(securityToken, userName, pool);
    }

    public Task<int> GetMaxJurorNumberForPoolAsync(string securityToken, string userName, Pool pool)
    {
        return Channel.GetMaxJurorNumberForPoolAsync(securityToken, userName, pool);
    }

    /// <summary>
    /// Example: a dictionary with two keys, one mapped to [1, 2] and one to [7], sends all three
    /// ids in one request; the answer is one flat List&lt;Audit&gt; rather than a list per key.
    /// </summary>
    public List<Audit> GetAuditsByTableNameAndIds(string securityToken, string userName, Dictionary<string, List<long>> tables)
    {
        return Channel.GetAuditsByTableNameAndIds(securityToken, userName, tables);
    }

    public Task<List<Audit>> GetAuditsByTableNameAndIdsAsync(string securityToken, string userName, Dictionary<string, List<long>> tables)
    {
        return Channel.GetAuditsByTableNameAndIdsAsync(securityToken, userName, tables);
    }

    /// <summary>
    /// Returns a Pool instead of changing the argument, so callers must replace their reference
    /// with the result to see the updated values.
    /// </summary>
    public Pool UpdateJurorMiles(string securityToken, string userName, Pool pool)
    {
        return Channel.UpdateJurorMiles(securityToken, userName, pool);
    }

    public Task<Pool> UpdateJurorMilesAsync(string securityToken, string userName, Pool pool)
    {
        return Channel.UpdateJurorMilesAsync(securityToken, userName, pool);
    }

    /// <summary>
    /// Returns nothing, so any values the service sets on the PoolAttendanceJuror are not copied
    /// back into the caller's object.
    /// </summary>
    public void UpdateCheckoutInfoOnJuror(string securityToken, string userName, PoolAttendanceJuror pj)
    {
        Channel.UpdateCheckoutInfoOnJuror(securityToken, userName, pj);
    }

    public Task UpdateCheckoutInfoOnJurorAsync(string securityToken, string userName, PoolAttendanceJuror pj)
    {
        return Channel.UpdateCheckoutInfoOnJurorAsync(securityToken, userName, pj);
    }

    /// <summary>
    /// Returns a list because several PoolJuror records can come back for one debit card id string;
    /// an empty list means the service found none.
    /// </summary>
    public List<PoolJuror> GetPoolJurorsFromDebitCardId(string securityToken, string userName, string debitcardid)
    {
        return Channel.GetPoolJurorsFromDebitCardId(securityToken, userName, debitcardid);
    }

    public Task<List<PoolJuror>> GetPoolJurorsFromDebitCardIdAsync(string securityToken, string userName, string debitcardid)
    {
        return Channel.GetPoolJurorsFromDebitCardIdAsync(securityToken, userName, debitcardid);
    }

    public bool JurorOnPanelOrRecentlyCheckedIn(string securityToken, string userName, PoolJuror pj)
    {
        return Channel.JurorOnPanelOrRecentlyCheckedIn(securityToken, userName, pj);
    }

    public Task<bool> JurorOnPanelOrRecentlyCheckedInAsync(string securityToken, string userName, PoolJuror pj)
    {
        return Channel.JurorOnPanelOrRecentlyCheckedInAsync(securityToken, userName, pj);
    }

    /// <summary>
    /// Serializes both the full Pool and the full Juror into one request, even though the answer is
    /// a single bool.
    /// </summary>
    public bool IsPoolInJurorsJurisdictionAndDistrict(string securityToken, string userName, Pool pool, Juror juror)
    {
        return Channel.IsPoolInJurorsJurisdictionAndDistrict(securityToken, userName, pool, juror);
    }

    public Task<bool> IsPoolInJurorsJurisdictionAndDistrictAsync(string securityToken, string userName, Pool pool, Juror juror)
    {
        return Channel.IsPoolInJurorsJurisdictionAndDistrictAsync(securityToken, userName, pool, juror);
    }

    public long GetPoolTypeFromPoolJurorID(string securityToken, string userName, long poolJurorId)
    {
        return Channel.GetPoolTypeFromPoolJurorID(securityToken, userName, poolJurorId);
    }

    public Task<long> GetPoolTypeFromPoolJurorIDAsync(string securityToken, string userName, long poolJurorId)
    {
        return Channel.GetPoolTypeFromPoolJurorIDAsync(securityToken, userName, poolJurorId);
    }

    /// <summary>
    /// Sends an Id, a PoolLoadLevel and a Panel together; GetPoolLoadFullOption and GetPoolForJuror
    /// below take the same Id and PoolLoadLevel pair with a different third argument.
    /// </summary>
    public Pool GetPoolForPanel(string securityToken, string userName, long Id, PoolLoadLevel loadLevel, Panel panel)
    {
        return Channel.GetPoolForPanel(securityToken, userName, Id, loadLevel, panel);
    }

    public Task<Pool> GetPoolForPanelAsync(string securityToken, string userName, long Id, PoolLoadLevel loadLevel, Panel panel)
    {
        return Channel.GetPoolForPanelAsync(securityToken, userName, Id, loadLevel, panel);
    }

    public void ImportQuestionnaire(string securityToken, string userName, QuestionnaireDTO dto)
    {
        Channel.ImportQuestionnaire(securityToken, userName, dto);
    }

    public Task ImportQuestionnaireAsync(string securityToken, string userName, QuestionnaireDTO dto)
    {
        return Channel.ImportQuestionnaireAsync(securityToken, userName, dto);
    }

    /// <summary>
    /// Returns only ids, not juror objects, so the response stays small; callers load full records
    /// separately if they need them.
    /// </summary>
    public List<long> GetCheckedInJurorIds(string securityToken, string userName, Panel panel, PanelAttendance pa)
    {
        return Channel.GetCheckedInJurorIds(securityToken, userName, panel, pa);
    }

    public Task<List<long>> GetCheckedInJurorIdsAsync(string securityToken, string userName, Panel panel, PanelAttendance pa)
    {
        return Channel.GetCheckedInJurorIdsAsync(securityToken, userName, panel, pa);
    }

    /// <summary>
    /// Uses one type for both request and response, so the PaymentCalculationParams that comes back
    /// replaces the one passed in, and values filled in by the service are visible only on the
    /// result.
    /// </summary>
    public PaymentCalculationParams GetPoolJurorsForPayment(string securityToken, string userName, PaymentCalculationParams parms)
    {
        return Channel.GetPoolJurorsForPayment(securityToken, userName, parms);
    }

    public Task<PaymentCalculationParams> GetPoolJurorsForPaymentAsync(string securityToken, string userName, PaymentCalculationParams parms)
    {
        return Channel.GetPoolJurorsForPaymentAsync(securityToken, userName, parms);
    }

    /// <summary>
    /// Follows the same pattern as the payment call above: the PJParm argument is sent as the
    /// request, and the returned PJParm is the one to read.
    /// </summary>
    public PJParm GetPJInfo(string securityToken, string userName, PJParm param)
    {
        return Channel.GetPJInfo(securityToken, userName, param);
    }

    public Task<PJParm> GetPJInfoAsync(string securityToken, string userName, PJParm param)
    {
        return Channel.GetPJInfoAsync(securityToken, userName, param);
    }

    /// <summary>
    /// Argument order sets the direction of the move: the first PanelJuror is the source and the
    /// second is the destination, so swapping them moves dates the other way.
    /// </summary>
    public void MovePanelAttendanceDates(string securityToken, string userName, PanelJuror sourcePanelJuror, PanelJuror destinationPanelJuror)
    {
        Channel.MovePanelAttendanceDates(securityToken, userName, sourcePanelJuror, destinationPanelJuror);
    }

    public Task MovePanelAttendanceDatesAsync(string securityToken, string userName, PanelJuror sourcePanelJuror, PanelJuror destinationPanelJuror)
    {
        return Channel.MovePanelAttendanceDatesAsync(securityToken, userName, sourcePanelJuror, destinationPanelJuror);
    }

    /// <summary>
    /// Pool-level counterpart of the panel move above, with the same source-then-destination order
    /// for the two PoolJuror arguments.
    /// </summary>
    public void MoveAttendanceDates(string securityToken, string userName, PoolJuror sourcePoolJuror, PoolJuror destinationPoolJuror)
    {
        Channel.MoveAttendanceDates(securityToken, userName, sourcePoolJuror, destinationPoolJuror);
    }

    public Task MoveAttendanceDatesAsync(string securityToken, string userName, PoolJuror sourcePoolJuror, PoolJuror destinationPoolJuror)
    {
        return Channel.MoveAttendanceDatesAsync(securityToken, userName, sourcePoolJuror, destinationPoolJuror);
    }

    public List<AddressCheck> GetAddressChecksForJuror(string securityToken, string userName, long jurorId)
    {
        return Channel.GetAddressChecksForJuror(securityToken, userName, jurorId);
    }

    public Task<List<AddressCheck>> GetAddressChecksForJurorAsync(string securityToken, string userName, long jurorId)
    {
        return Channel.GetAddressChecksForJurorAsync(securityToken, userName, jurorId);
    }

    /// <summary>
    /// The DPVLookupResult goes out as the request and comes back as the answer; read results from
    /// the returned object, not from the argument.
    /// </summary>
    public DPVLookupResult ValidateDPVAddress(string securityToken, string userName, DPVLookupResult result)
    {
        return Channel.ValidateDPVAddress(securityToken, userName, result);
    }

    public Task<DPVLookupResult> ValidateDPVAddressAsync(string securityToken, string userName, DPVLookupResult result)
    {
        return Channel.ValidateDPVAddressAsync(securityToken, userName, result);
    }

    public AddressLookupResult ValidateAddresses(string securityToken, string userName, AddressLookupResult lookup)
    {
        return Channel.ValidateAddresses(securityToken, userName, lookup);
    }

    public Task<AddressLookupResult> ValidateAddressesAsync(string securityToken, string userName, AddressLookupResult lookup)
    {
        return Channel.ValidateAddressesAsync(securityToken, userName, lookup);
    }

    /// <summary>
    /// Sends the whole juror list in one message and returns a list, so callers should use the
    /// returned jurors rather than the ones they passed in.
    /// </summary>
    public List<Juror> ValidateAddressesByJurors(string securityToken, string userName, List<Juror> jurors)
    {
        return Channel.ValidateAddressesByJurors(securityToken, userName, jurors);
    }

    public Task<List<Juror>> ValidateAddressesByJurorsAsync(string securityToken, string userName, List<Juror> jurors)
    {
        return Channel.ValidateAddressesByJurorsAsync(securityToken, userName, jurors);
    }

    /// <summary>
    /// Pool-wide form of the address validation, again returning a Pool that replaces the caller's
    /// copy.
    /// </summary>
    public Pool ValidateAddressesByPool(string securityToken, string userName, Pool pool)
    {
        return Channel.ValidateAddressesByPool(securityToken, userName, pool);
    }

    public Task<Pool> ValidateAddressesByPoolAsync(string securityToken, string userName, Pool pool)
    {
        return Channel.ValidateAddressesByPoolAsync(securityToken, userName, pool);
    }

    /// <summary>
    /// This method, GetReportingGroupsAll and GetReportingGroupsByDate differ only in what they
    /// send; which groups each one returns is decided by the service.
    /// </summary>
    public List<ReportingGroup> GetReportingGroups(string securityToken, string userName)
    {
        return Channel.GetReportingGroups(securityToken, userName);
    }

    public Task<List<ReportingGroup>> GetReportingGroupsAsync(string securityToken, string userName)
    {
        return Channel.GetReportingGroupsAsync(securityToken, userName);
    }

    public List<ReportingGroup> GetReportingGroupsAll(string securityToken, string userName)
    {
        return Channel.GetReportingGroupsAll(securityToken, userName);
    }

    public Task<List<ReportingGroup>> GetReportingGroupsAllAsync(string securityToken, string userName)
    {
        return Channel.GetReportingGroupsAllAsync(securityToken, userName);
    }

    /// <summary>
    /// The DateTime is serialized along with its Kind, so a Local and a Utc value showing the same
    /// clock time can be read as different moments by the service.
    /// </summary>
    public List<ReportingGroup> GetReportingGroupsByDate(string securityToken, string userName, DateTime date)
    {
        return Channel.GetReportingGroupsByDate(securityToken, userName, date);
    }

    public Task<List<ReportingGroup>> GetReportingGroupsByDateAsync(string securityToken, string userName, DateTime date)
    {
        return Channel.GetReportingGroupsByDateAsync(securityToken, userName, date);
    }

    /// <summary>
    /// Sends inPool and returns a Pool; the drawn state is carried only by the return value, so
    /// callers must keep the result.
    /// </summary>
    public Pool DrawJurors(string securityToken, string userName, Pool inPool)
    {
        return Channel.DrawJurors(securityToken, userName, inPool);
    }

    public Task<Pool> DrawJurorsAsync(string securityToken, string userName, Pool inPool)
    {
        return Channel.DrawJurorsAsync(securityToken, userName, inPool);
    }

    /// <summary>
    /// Returns the Pool as filled in by the service; the argument passed in is left unchanged.
    /// </summary>
    public Pool LoadJurors(string securityToken, string userName, Pool pool)
    {
        return Channel.LoadJurors(securityToken, userName, pool);
    }

    public Task<Pool> LoadJurorsAsync(string securityToken, string userName, Pool pool)
    {
        return Channel.LoadJurorsAsync(securityToken, userName, pool);
    }

    /// <summary>
    /// All filtering happens on the service from the PoolSearchFilter; the full result list comes
    /// back in one message.
    /// </summary>
    public List<Pool> SearchPools(string securityToken, string userName, PoolSearchFilter filter)
    {
        return Channel.SearchPools(securityToken, userName, filter);
    }

    public Task<List<Pool>> SearchPoolsAsync(string securityToken, string userName, PoolSearchFilter filter)
    {
        return Channel.SearchPoolsAsync(securityToken, userName, filter);
    }

    /// <summary>
    /// The pool is given as a long id and the juror by an int number within that pool.
    /// </summary>
    public PoolJuror GetPoolJurorByPoolAndJurorNumber(string securityToken, string userName, long poolId, int jurorNumber)
    {
        return Channel.GetPoolJurorByPoolAndJurorNumber(securityToken, userName, poolId, jurorNumber);
    }

    public Task<PoolJuror> GetPoolJurorByPoolAndJurorNumberAsync(string securityToken, string userName, long poolId, int jurorNumber)
    {
        return Channel.GetPoolJurorByPoolAndJurorNumberAsync(securityToken, userName, poolId, jurorNumber);
    }

    /// <summary>
    /// Adds one History entry to a single Pool; the method below applies one History to a whole
    /// list of PoolJuror objects in a single call.
    /// </summary>
    public void AddCustomHistoryForPool(string securityToken, string userName, Pool pool, History history)
    {
        Channel.AddCustomHistoryForPool(securityToken, userName, pool, history);
    }

    public Task AddCustomHistoryForPoolAsync(string securityToken, string userName, Pool pool, History history)
    {
        return Channel.AddCustomHistoryForPoolAsync(securityToken, userName, pool, history);
    }

    public void AddCustomHistoryForJurors(string securityToken, string userName, List<PoolJuror> jurors, History history)
    {
        Channel.AddCustomHistoryForJurors(securityToken, userName, jurors, history);
    }

    public Task AddCustomHistoryForJurorsAsync(string securityToken, string userName, List<PoolJuror> jurors, History history)
    {
        return Channel.AddCustomHistoryForJurorsAsync(securityToken, userName, jurors, history);
    }

    public List<PoolAttendance> GetBasicAttendancesForPool(string securityToken, string userName, long poolId)
    {
        return Channel.GetBasicAttendancesForPool(securityToken, userName, poolId);
    }

    public Task<List<PoolAttendance>> GetBasicAttendancesForPoolAsync(string securityToken, string userName, long poolId)
    {
        return Channel.GetBasicAttendancesForPoolAsync(securityToken, userName, poolId);
    }

    /// <summary>
    /// Needs both the pool id and the pool juror id; GetBasicAttendancesForPool above takes only
    /// the pool id and returns PoolAttendance rather than PoolAttendanceJuror records.
    /// </summary>
    public List<PoolAttendanceJuror> GetJurorAttendancesForPool(string securityToken, string userName, long poolId, long poolJurorId)
    {
        return Channel.GetJurorAttendancesForPool(securityToken, userName, poolId, poolJurorId);
    }

    public Task<List<PoolAttendanceJuror>> GetJurorAttendancesForPoolAsync(string securityToken, string userName, long poolId, long poolJurorId)
    {
        return Channel.GetJurorAttendancesForPoolAsync(securityToken, userName, poolId, poolJurorId);
    }

    /// <summary>
    /// Filtering happens entirely on the service side from the CaseEventFilter.
    /// </summary>
    public List<CaseEvent> SearchCaseEvents(string securityToken, string userName, CaseEventFilter filter)
    {
        return Channel.SearchCaseEvents(securityToken, userName, filter);
    }

    public Task<List<CaseEvent>> SearchCaseEventsAsync(string securityToken, string userName, CaseEventFilter filter)
    {
        return Channel.SearchCaseEventsAsync(securityToken, userName, filter);
    }

    /// <summary>
    /// Returns nothing, so the caller's CaseEvent is not refreshed by this call.
    /// </summary>
    public void UpdatePanelIdOnCaseEvent(string securityToken, string userName, CaseEvent ce)
    {
        Channel.UpdatePanelIdOnCaseEvent(securityToken, userName, ce);
    }

    public Task UpdatePanelIdOnCaseEventAsync(string securityToken, string userName, CaseEvent ce)
    {
        return Channel.UpdatePanelIdOnCaseEventAsync(securityToken, userName, ce);
    }

    /// <summary>
    /// Sends only the token and user name, so the records this step acts on are chosen by the
    /// service; it and the three address-check calls below are separate operations, and any order
    /// they need is left to the caller, not enforced here.
    /// </summary>
    public void CheckToCreateAddressCheckRecords(string securityToken, string userName)
    {
        Channel.CheckToCreateAddressCheckRecords(securityToken, userName);
    }

    public Task CheckToCreateAddressCheckRecordsAsync(string securityToken, string userName)
    {
        return Channel.CheckToCreateAddressCheckRecordsAsync(securityToken, userName);
    }

    /// <summary>
    /// A blocking call with no result; a long-running submission can hit the binding's send timeout
    /// on the client even if the service keeps working.
    /// </summary>
    public void SubmitAddressCheckRecordsToNCOAService(string securityToken, string userName)
    {
        Channel.SubmitAddressCheckRecordsToNCOAService(securityToken, userName);
    }

    public Task SubmitAddressCheckRecordsToNCOAServiceAsync(string securityToken, string userName)
    {
        return Channel.SubmitAddressCheckRecordsToNCOAServiceAsync(securityToken, userName);
    }

    public void ProcessAddressCheckResults(string securityToken, string userName)
    {
        Channel.ProcessAddressCheckResults(securityToken, userName);
    }

    public Task ProcessAddressCheckResultsAsync(string securityToken, string userName)
    {
        return Channel.ProcessAddressCheckResultsAsync(securityToken, userName);
    }

    /// <summary>
    /// Another step with no arguments or result, separate from ProcessAddressCheckResults above.
    /// </summary>
    public void ProcesssDPVAddressCheckResults(string securityToken, string userName)
    {
        Channel.ProcesssDPVAddressCheckResults(securityToken, userName);
    }

    public Task ProcesssDPVAddressCheckResultsAsync(string securityToken, string userName)
    {
        return Channel.ProcesssDPVAddressCheckResultsAsync(securityToken, userName);
    }

    /// <summary>
    /// excludeJurorIDs is a single string rather than a list, so the caller must format the ids the
    /// way the service parses them; nothing here checks that format.
    /// </summary>
    public int GetPostPoneCountForDay(string securityToken, string userName, DateTime date, string excludeJurorIDs)
    {
        return Channel.GetPostPoneCountForDay(securityToken, userName, date, excludeJurorIDs);
    }

    public Task<int> GetPostPoneCountForDayAsync(string securityToken, string userName, DateTime date, string excludeJurorIDs)
    {
        return Channel.GetPostPoneCountForDayAsync(securityToken, userName, date, excludeJurorIDs);
    }

    /// <summary>
    /// The loadFullJurors flag goes to the service alongside the Id and PoolLoadLevel; it has no
    /// effect on the client.
    /// </summary>
    public Pool GetPoolLoadFullOption(string securityToken, string userName, long Id, PoolLoadLevel loadLevel, bool loadFullJurors)
    {
        return Channel.GetPoolLoadFullOption(securityToken, userName, Id, loadLevel, loadFullJurors);
    }

    public Task<Pool> GetPoolLoadFullOptionAsync(string securityToken, string userName, long Id, PoolLoadLevel loadLevel, bool loadFullJurors)
    {
        return Channel.GetPoolLoadFullOptionAsync(securityToken, userName, Id, loadLevel, loadFullJurors);
    }

    public Pool GetPoolForJuror(string securityToken, string userName, long Id, long jurorId, PoolLoadLevel loadLevel)
    {
        return Channel.GetPoolForJuror(securityToken, userName, Id, jurorId, loadLevel);
    }

    public Task<Pool> GetPoolForJurorAsync(string securityToken, string userName, long Id, long jurorId, PoolLoadLevel loadLevel)
    {
        return Channel.GetPoolForJurorAsync(securityToken, userName, Id, jurorId, loadLevel);
    }

    /// <summary>
    /// Returns a Panel instead of changing the argument, so the drawn result exists only in the
    /// returned object.
    /// </summary>
    public Panel DrawPanelJurors(string securityToken, string userName, Panel panel)
    {
        return Channel.DrawPanelJurors(securityToken, userName, panel);
    }

    public Task<Panel> DrawPanelJurorsAsync(string securityToken, string userName, Panel panel)
    {
        return Channel.DrawPanelJurorsAsync(securityToken, userName, panel);
    }

    public Panel LoadPanelJurors(string securityToken, string userName, Panel panel)
    {
        return Channel.LoadPanelJurors(securityToken, userName, panel);
    }

    public Task<Panel> LoadPanelJurorsAsync(string securityToken, string userName, Panel panel)
    {
        return Channel.LoadPanelJurorsAsync(securityToken, userName, panel);
    }

    /// <summary>
    /// Filtering is done by the service from the PanelSearchFilter, and all matches come back in
    /// one list.
    /// </summary>
    public List<Panel> SearchPanels(string securityToken, string userName, PanelSearchFilter filter)
    {
        return Channel.SearchPanels(securityToken, userName, filter);
    }

    public Task<List<Panel>> SearchPanelsAsync(string securityToken, string userName, PanelSearchFilter filter)
    {
        return Channel.SearchPanelsAsync(securityToken, userName, filter);
    }

    /// <summary>
    /// Returns nothing, so success is shown only by the absence of an exception.
    /// </summary>
    public void ReportParameterDelete(string securityToken, string userName, ReportParameter entity)
    {
        Channel.ReportParameterDelete(securityToken, userName, entity);
    }

    public Task ReportParameterDeleteAsync(string securityToken, string userName, ReportParameter entity)
    {
        return Channel.ReportParameterDeleteAsync(securityToken, userName, entity);
    }

    /// <summary>
    /// Returns a ReportParameter; use the returned entity rather than the argument for any values
    /// the service set while adding it.
    /// </summary>
    public ReportParameter ReportParameterAdd(string securityToken, string userName, ReportParameter entity)
    {
        return Channel.ReportParameterAdd(securityToken, userName, entity);
    }

    public Task<ReportParameter> ReportParameterAddAsync(string securityToken, string userName, ReportParameter entity)
    {
        return Channel.ReportParameterAddAsync(securityToken, userName, entity);
    }

    public ReportParameter ReportParameterById(string securityToken, string userName, long Id)
    {
        return Channel.ReportParameterById(securityToken, userName, Id);
    }

    public Task<ReportParameter> ReportParameterByIdAsync(string securityToken, string userName, long Id)
    {
        return Channel.ReportParameterByIdAsync(securityToken, userName, Id);
    }

    public void ReportParameterInit(string securityToken, string userName, long loggedinUserId)
    {
        Channel.ReportParameterInit(securityToken, userName, loggedinUserId);
    }

    public Task ReportParameterInitAsync(string securityToken, string userName, long loggedinUserId)
    {
        return Channel.ReportParameterInitAsync(securityToken, userName, loggedinUserId);
    }

    /// <summary>
    /// RightGetAllAndUpdateDBCopy below has the same signature and return type; the two differ only
    /// in which service operation they call.
    /// </summary>
    public List<Right> RightGetAll(string securityToken, string userName)
    {
        return Channel.RightGetAll(securityToken, userName);
    }

    public Task<List<Right>> RightGetAllAsync(string securityToken, string userName)
    {
        return Channel.RightGetAllAsync(securityToken, userName);
    }

    public List<Right> RightGetAllAndUpdateDBCopy(string securityToken, string userName)
    {
        return Channel.RightGetAllAndUpdateDBCopy(securityToken, userName);
    }

    public Task<List<Right>> RightGetAllAndUpdateDBCopyAsync(string securityToken, string userName)
    {
        return Channel.RightGetAllAndUpdateDBCopyAsync(securityToken, userName);
    }

    /// <summary>
    /// Counterpart of RightModify below with the same argument and return types; the caller picks
    /// one by which service operation it wants.
    /// </summary>
    public Right RightModifyAndUpdateDBCopy(string securityToken, string userName, Right entity)
    {
        return Channel.RightModifyAndUpdateDBCopy(securityToken, userName, entity);
    }

    public Task<Right> RightModifyAndUpdateDBCopyAsync(string securityToken, string userName, Right entity)
    {
        return Channel.RightModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
    }

    /// <summary>
    /// Returns the Right that the service sends back, which is the instance to keep after the call.
    /// </summary>
    public Right RightModify(string securityToken, string userName, Right entity)
    {
        return Channel.RightModify(securityToken, userName, entity);
    }
}
