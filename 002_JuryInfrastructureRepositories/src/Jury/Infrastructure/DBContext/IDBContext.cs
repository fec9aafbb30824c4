/*
 * Declares the data-access contract for the jury domain. It extends IUnitofWork with Entity
 * Framework entity sets for each domain table, plus members for the command timeout,
 * TransactionScope-based transactions, change-tracking entries, the raw database handle, the
 * current time and audit bookkeeping. Callers pass the scope that BeginTransaction returned back
 * into CommitTransaction or RollBackTransaction.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Transactions;
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;

namespace Jury.Infrastructure.DBContext
{
    public interface IDBContext : IUnitofWork
    {
        /// <summary>
        /// The value is a nullable int, so null is a legal argument. GetTimeOut returns the same
        /// type, so a caller can read the current value and put it back after a long operation.
        /// </summary>
        void SetTimeOut(int? minutes);
        int? GetTimeOut();
        /// <summary>
        /// The IsolationLevel here is the System.Transactions one, and it defaults to Serializable,
        /// the strictest level. A caller that wants less locking must pass a lower level
        /// explicitly.
        /// </summary>
        TransactionScope BeginTransaction(IsolationLevel isolationLevel = IsolationLevel.Serializable);
        /// <summary>
        /// Takes the scope object returned by BeginTransaction rather than starting or finding one
        /// itself.
        /// </summary>
        void CommitTransaction(TransactionScope trans);
        void RollBackTransaction(TransactionScope trans);
        /// <summary>
        /// Returns Entity Framework's change-tracking entry for the entity, for reading or setting
        /// its state and property values.
        /// </summary>
        DbEntityEntry Entry(object entity);
        Database DataBase { get; }
        DateTime GetCurrentDateTime();
        /// <summary>
        /// Works with NeedToSaveAudits below: one member decides per table name whether auditing
        /// applies, and the other holds the Audit records waiting to be saved.
        /// </summary>
        bool NeedToAuditTable(string tableName);
        List<Audit> NeedToSaveAudits { get; set; } 
        /// <summary>
        /// Each set has a public setter as well as a getter, which matches how Entity Framework's
        /// DbContext assigns DbSet properties when the context is constructed.
        /// </summary>
        DbSet<Setting> Settings { get; set; }   
        DbSet<User> Users { get; set; }   
        DbSet<LogInfo> LogInfoes { get; set; }
        DbSet<WorkStation> WorkStations { get; set; }
        DbSet<VersionInfo> VersionInfoes { get; set; }
        DbSet<FeeDisbursement> FeeDisbursements { get; set; }
        DbSet<GLNumber> GLNumbers { get; set; }
        DbSet<ReportParameter> ReportParameters { get; set; }
        DbSet<Right> Rights { get; set; }
        DbSet<Role> Roles { get; set; }
        DbSet<RoleRight> RoleRights { get; set; }
        DbSet<SequenceNumber> SequenceNumbers { get; set; }   
        DbSet<RoleUser> RoleUsers { get; set; }   
        DbSet<Audit> Audits { get; set; }   
        DbSet<UserPreference> UserPreferences { get; set; }   
        DbSet<Fee> Fees { get; set; }   
        DbSet<DocumentImage> DocumentImages { get; set; }
        DbSet<Report> Reports { get; set; }   
        DbSet<CourtRoom> CourtRooms { get; set; }   
        DbSet<Judge> Judges { get; set; }
        DbSet<JurorStatus> JurorStatuses { set; get; }
        DbSet<PanelJuror> PanelJurors { set; get; }
        DbSet<PanelJurorStatus> PanelJurorStatuses { set; get; }
        DbSet<PanelStatus> PanelStatuses { set; get; }
        DbSet<PoolJuror> PoolJurors { set; get; }
        DbSet<PoolJurorStatus> PoolJurorStatuses { set; get; }   
        DbSet<PanelType> PanelTypes { set; get; }   
        DbSet<PoolType> PoolTypes { set; get; }   
        DbSet<Panel> Panels { set; get; }   
        DbSet<Document> Documents { set; get; }   
        DbSet<History> Histories { set; get; }
        DbSet<Note> Notes { set; get; }   
        DbSet<LookupList> LookupLists { set; get; }
        DbSet<PoolGroup> PoolGroups { set; get; }
        DbSet<PanelAttendance> PanelAttendances { set; get; }   
        DbSet<PanelAttendanceJuror> PanelAttendanceJurors { set; get; }   
        DbSet<PoolAttendance> PoolAttendances { set; get; }   
        DbSet<PoolAttendanceJuror> PoolAttendanceJurors { set; get; }   
        DbSet<PaymentBatch> PaymentBatches { set; get; }   
        DbSet<PaymentCheck> PaymentChecks { set; get; }
        DbSet<JurorStage> JurorStages { set; get; }   
        DbSet<Jurisdiction> Jurisdictions { set; get; }   
        DbSet<ZipCode> ZipCodes { set; get; }
        DbSet<Pool> Pools { set; get; }
        DbSet<Juror> Jurors { set; get; }   
        DbSet<DocumentType> DocumentTypes { set; get; }
        DbSet<CloseOut> CloseOuts { set; get; }   
        DbSet<Questionnaire> Questionnaires { set; get; }
        DbSet<QuestionnaireItem> QuestionnaireItems { set; get; }   
        DbSet<QuestionnaireResponse> QuestionnaireResponses { set; get; }   
        DbSet<CaseEvent> CaseEvents { set; get; }
        DbSet<JudgeUser> JudgeUsers { set; get; }   
        DbSet<AddressCheck> AddressChecks { set; get; }
        DbSet<Notification> Notifications { set; get; }
    }
}
