/*
 * Maps the jury database for Entity Framework 6 and serves as the IDBContext the repositories
 * share. Model building drops table pluralizing, then by reflection ignores members that are not
 * columns, using a shared name list, a "SkipSave" prefix and a per-type table. It also ignores the
 * navigations the services fill by hand. Save may call SaveChanges twice: first so added rows get
 * their identity Ids, then to insert the queued audits that point at them. Transactions are
 * TransactionScope objects, and a scope that was rolled back is remembered so a later commit on it
 * only forgets it.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Linq;
using System.Transactions;
using Jury.Domain.Entities;
using Jury.Infrastructure.DBContext;

namespace Jury.Infrastructure.Model
{
    /// <summary>
    /// The jury database: one DbSet per table, each table named after its entity class. Entities
    /// carry members that are not columns (edit tracking, snapshots, derived values, lists filled
    /// by the services); only the columns and the relations the repositories query are mapped.
    /// </summary>
    public class LockingEntities : DbContext, IDBContext
    {
        /// <summary>
        /// Names of the audited tables, separated by commas; set from the active connection.
        /// </summary>
        public static string TablesToAudit { get; set; }

        /// <summary>Members every entity has that are not columns.</summary>
        private static readonly string[] TrackingMembers = { "InstanceID", "PreventChildDeletes", "DBSynch", "Dirty", "ReallyDirty", "NeedToSave" };

        /// <summary>Settable members that are not columns, per entity.</summary>
        private static readonly Dictionary<Type, string[]> NotColumns = new Dictionary<Type, string[]>
        {
            { typeof(ReportParameter), new[] { "ParamValue", "ImageBytes", "AllSelect", "ComboListData" } },
            { typeof(DocumentImage), new[] { "TempImageBytes", "IsImageDirty" } },
            { typeof(Report), new[] { "FilterReportByJurorID", "PoolParameter", "Selected" } },
            { typeof(History), new[] { "PoolId" } },
            { typeof(Document), new[] { "PoolId" } },
            { typeof(Note), new[] { "PoolId" } },
            { typeof(CaseEvent), new[] { "IsApproved", "IsCancelled" } },
            { typeof(Fee), new[] { "Selected" } },
            { typeof(Questionnaire), new[] { "Selected" } },
            { typeof(Right), new[] { "Selected" } },
            { typeof(Role), new[] { "Selected" } },
            { typeof(User), new[] { "Selected" } },
            { typeof(Juror), new[] { "LoadedPoolID", "PostPonedDate", "NotifyBy", "MatchScore" } },
            { typeof(Panel), new[] { "DrawAdditionalJurorCount", "DrawFillInGaps" } },
            { typeof(PanelJuror), new[] { "WaivePay", "ActiveInPool", "DebitCardID", "QuestionnaireReturned", "JurorStatus", "IsCheckedId" } },
            { typeof(Pool), new[] { "Deleting", "DrawAdditionalJurorCount", "LoadFullJurors", "OnlyPullQualifiedJurorsForServicePool", "EnableMasterAndServicePools", "AllowNonCheckedInJurorsOnPanelForMetric" } },
            { typeof(PaymentBatch), new[] { "BatchOperationUserId", "MaxCheckNumberFromSearch", "MaxVoucherNumberFromSearch", "Pools", "PaymentJustIssued" } },
            { typeof(PaymentCheck), new[] { "PoolJuror", "IsCash", "FullCheckNumber", "VoidInfo", "IsSelectedForVoid", "ShouldUnVoid", "FailedUVCheck",
                "PoolDays", "PoolAdjustedDays", "PanelDays", "PanelAdjustedDays", "FullDays", "FullAdjustedDays", "PartialDays", "PartialAdjustedDays", "Days", "AdjustedDays",
                "PoolDaysPaid", "PoolAdjustedDaysPaid", "PanelDaysPaid", "PanelAdjustedDaysPaid", "FullDaysPaid", "FullAdjustedDaysPaid", "PartialDaysPaid", "PartialAdjustedDaysPaid", "DaysPaid", "AdjustedDaysPaid" } },
            { typeof(PoolJuror), new[] { "PoolStartDate", "PoolEndDate", "OnlyPullQualifiedJurorsForServicePool", "IsMasterPool", "EnableMasterAndServicePools", "JurorStatus", "LastCheckInTime", "HasPanelOnHold", "IsPaid", "OverridePay", "CheckoutDatePerDay",
                "PoolOverridePayDays", "PoolAdjustedOverridePayDays", "PanelOverridePayDays", "PanelAdjustedOverridePayDays",
                "PoolFullDays", "PoolFullAdjustedDays", "PoolPartialDays", "PoolPartialAdjustedDays", "PanelFullDays", "PanelFullAdjustedDays", "PanelPartialDays", "PanelPartialAdjustedDays",
                "PanelFullDaysSeated", "PanelFullDaysNotSeated", "PanelFullAdjustedDaysSeated", "PanelFullAdjustedDaysNotSeated",
                "PanelPartialDaysSeated", "PanelPartialDaysNotSeated", "PanelPartialAdjustedDaysSeated", "PanelPartialAdjustedDaysNotSeated",
                "PoolFullDaysPaid", "PoolFullAdjustedDaysPaid", "PoolPartialDaysPaid", "PoolPartialAdjustedDaysPaid", "PanelFullDaysPaid", "PanelFullAdjustedDaysPaid", "PanelPartialDaysPaid", "PanelPartialAdjustedDaysPaid",
                "PanelFullDaysSeatedPaid", "PanelFullDaysNotSeatedPaid", "PanelFullAdjustedDaysSeatedPaid", "PanelFullAdjustedDaysNotSeatedPaid",
                "PanelPartialDaysSeatedPaid", "PanelPartialDaysNotSeatedPaid", "PanelPartialAdjustedDaysSeatedPaid", "PanelPartialAdjustedDaysNotSeatedPaid",
                "Miles", "MilesPaid", "Parking", "ParkingPaid", "Meals", "MealsPaid", "Lodging", "LodgingPaid", "MiscFee", "MiscFeePaid",
                "MilesAmount", "MilesAmountPaid", "ServiceAmount", "ServiceAmountPaid", "Amount", "CalcLog",
                "PerdayTemp0", "PerdayTemp15", "PerdayTemp30", "PerdayTempUse0", "PerdayTempUse15", "PerdayTempUse30",
                "IsCheckedIn", "StatusId", "MovedFromToPoolDesc", "MovedToPoolDesc" } },
        };

        /// <summary>
        /// Scopes that RollBackTransaction has disposed. CommitTransaction removes a scope and
        /// returns early, so each rolled-back scope is skipped once; an entry stays here until a
        /// commit for that scope arrives.
        /// </summary>
        private readonly List<TransactionScope> _rolledBack = new List<TransactionScope>();

        /// <summary>
        /// The string goes straight to DbContext, which takes either a full connection string or a
        /// "name=" entry from the configuration file.
        /// </summary>
        public LockingEntities(string connectionString)
            : base(connectionString)
        {
            // Entities are plain objects that services hand each other, save through another
            // context and send over WCF: no proxies, and a navigation holds only what a
            // repository included or a service filled in.
            Configuration.ProxyCreationEnabled = false;
            Configuration.LazyLoadingEnabled = false;
            // Save reads NeedToSaveAudits.Count without a null check, so the list must exist from
            // construction on and must not be set to null.
            NeedToSaveAudits = new List<Audit>();
        }

        /// <summary>
        /// Entity Framework builds the model once per context type and caches it, so the static
        /// member lists below are read at that first build only.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Tables are named after the entity class, as the SQL of the repositories names them.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();

            // This lightweight convention runs for every entity type in the model, so the shared
            // rules need no per-class registration.
            modelBuilder.Types().Configure(c =>
            {
                foreach (var property in c.ClrType.GetProperties())
                {
                    // Names are matched exactly and case-sensitively: any property called like a
                    // TrackingMembers entry, or starting with "SkipSave", is left unmapped.
                    if (TrackingMembers.Contains(property.Name) || property.Name.StartsWith("SkipSave")) c.Ignore(property);
                }
                string[] notColumns;
                // The lookup uses the exact CLR type, so a subclass gets none of its base class's
                // entries unless it has its own.
                if (NotColumns.TryGetValue(c.ClrType, out notColumns))
                {
                    // Ignoring by string name only covers properties that exist on the type; each
                    // entry has to match a member name exactly.
                    foreach (var name in notColumns) c.Ignore(name);
                }
            });

            // Members of other classes' types that are not relations.
            modelBuilder.Entity<FeeDisbursement>().Ignore(t => t.GL);
            // Without these, Entity Framework would treat members typed as other classes as
            // relations or complex types and expect columns or foreign keys for them.
            modelBuilder.Entity<Juror>().Ignore(t => t.ExcuseDates);
            modelBuilder.Entity<Note>().Ignore(t => t.ExcuseStatusState);
            modelBuilder.Entity<Panel>().Ignore(t => t.PoolGroupForDraw).Ignore(t => t.PoolAttendanceForDraw);
            modelBuilder.Entity<PoolJuror>().Ignore(t => t.CommonAttendances);
            // The services fill these by hand (the juror of a pool or panel juror, the pool of a
            // panel, the panels of a pool); as relations, saving one would add the other again
            // and loading rows would fill them in behind the code's back.
            modelBuilder.Entity<PoolJuror>().Ignore(t => t.Juror);
            modelBuilder.Entity<PanelJuror>().Ignore(t => t.Juror);
            modelBuilder.Entity<Panel>().Ignore(t => t.Pool);
            modelBuilder.Entity<Pool>().Ignore(t => t.Panels);
            modelBuilder.Entity<Pool>().Ignore(t => t.MasterPool).Ignore(t => t.SelectedGroupForMetric).Ignore(t => t.SelectedAttendanceForMetric);
            // Attendance rows reach their pool or panel juror only through the PoolJurorId and
            // PanelJurorId columns, which VenireServiceRepository joins on explicitly.
            modelBuilder.Entity<PoolAttendanceJuror>().Ignore(t => t.PoolJuror);
            modelBuilder.Entity<PanelAttendanceJuror>().Ignore(t => t.PanelJuror);
            modelBuilder.Entity<PaymentBatch>().Ignore(t => t.PaymentBatchOperation).Ignore(t => t.UnclaimedChecksParm)
                .Ignore(t => t.PoolAttendanceJurorsToUpdate).Ignore(t => t.PanelAttendanceJurorsToUpdate);

            // A property cannot carry its class's name, so these columns are read under another name.
            modelBuilder.Entity<GLNumber>().Property(t => t.GLNumber1).HasColumnName("GLNumber");
            // The entity keeps the ZipCode1 name in code while reads and writes use the table's
            // ZipCode column; GLNumber1 is mapped the same way above.
            modelBuilder.Entity<ZipCode>().Property(t => t.ZipCode1).HasColumnName("ZipCode");
        }

        /// <summary>
        /// Saves pending changes, then writes the queued audits once the rows they describe have
        /// Ids.
        /// </summary>
        public void Save()
        {
            // This first save inserts any added rows and fills in their database-generated Ids,
            // which the audit loop below reads.
            SaveChanges();

            // Audits of added rows wait for the rows' Ids, given by the save above.
            if (NeedToSaveAudits.Count > 0)
            {
                foreach (var audit in NeedToSaveAudits)
                {
                    // NeedToSave is the entity an audit describes. After the first save its Id is
                    // final, so it is copied into TableId; audits without it keep the TableId they
                    // already had.
                    if (audit.NeedToSave != null) audit.TableId = audit.NeedToSave.Id;
                    Audits.Add(audit);
                }
                // The queue is cleared before the second save. If that save throws, the audits are
                // no longer queued but are still tracked as added in this context.
                NeedToSaveAudits.Clear();
                // This second save writes only the audit rows added just above.
                SaveChanges();
            }
        }

        public void SetTimeOut(int? minutes)
        {
            // Callers think in minutes and Database.CommandTimeout is in seconds. For example, 2
            // becomes 120, and null restores the provider's default.
            Database.CommandTimeout = minutes.HasValue ? minutes.Value * 60 : (int?)null;
        }

        public int? GetTimeOut()
        {
            // Integer division turns seconds back into whole minutes; for example, 90 seconds
            // reads back as 1.
            return Database.CommandTimeout.HasValue ? Database.CommandTimeout.Value / 60 : (int?)null;
        }

        public TransactionScope BeginTransaction(IsolationLevel isolationLevel = IsolationLevel.Serializable)
        {
            // Required joins an ambient scope when one is open and starts a new one otherwise.
            // Serializable is the default isolation unless a caller passes another level.
            return new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = isolationLevel });
        }

        public void CommitTransaction(TransactionScope trans)
        {
            // A scope already rolled back (callers roll back in catch and commit in finally) is done.
            if (_rolledBack.Remove(trans)) return;
            // Complete marks the scope to commit, and Dispose then ends it. For a scope joined to
            // an outer one, the outer scope decides the final outcome.
            trans.Complete();
            trans.Dispose();
        }

        public void RollBackTransaction(TransactionScope trans)
        {
            // The scope is recorded before Dispose; disposing without Complete rolls the
            // transaction back.
            _rolledBack.Add(trans);
            trans.Dispose();
        }

        public new DbEntityEntry Entry(object entity)
        {
            // Hides the base method with the same behaviour so the context meets IDBContext's
            // signature.
            return base.Entry(entity);
        }

        public Database DataBase
        {
            // Exposes Database under the name IDBContext uses; DBChangesRepository runs its raw
            // SQL and transactions through it.
            get { return Database; }
        }

        public DateTime GetCurrentDateTime()
        {
            // Reads the database server's clock, so stamps written by the repositories follow the
            // server and not the client machine. Each call costs one round trip.
            return Database.SqlQuery<DateTime>("SELECT GETDATE()").First();
        }

        public bool NeedToAuditTable(string tableName)
        {
            // No audit list, or no table name, means nothing is audited.
            if (string.IsNullOrWhiteSpace(TablesToAudit) || tableName == null) return false;
            // Each comma-separated piece is trimmed and compared ignoring case. For example,
            // "Juror, Pool" with "pool" gives true.
            return TablesToAudit.Split(',').Any(t => string.Equals(t.Trim(), tableName.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Audits queued by callers until the next Save writes them; see Save for how TableId gets
        /// filled in for added rows.
        /// </summary>
        public List<Audit> NeedToSaveAudits { get; set; }

        public DbSet<Setting> Settings { get; set; }
        public DbSet<User> Users { get; set; }
        public DbSet<LogInfo> LogInfoes { get; set; }
        public DbSet<WorkStation> WorkStations { get; set; }
        /// <summary>
        /// With pluralizing removed, this set reads the VersionInfo table, the same one
        /// DBChangesRepository queries by name in raw SQL.
        /// </summary>
        public DbSet<VersionInfo> VersionInfoes { get; set; }
        public DbSet<FeeDisbursement> FeeDisbursements { get; set; }
        public DbSet<GLNumber> GLNumbers { get; set; }
        public DbSet<ReportParameter> ReportParameters { get; set; }
        public DbSet<Right> Rights { get; set; }
        public DbSet<Role> Roles { get; set; }
        public DbSet<RoleRight> RoleRights { get; set; }
        public DbSet<SequenceNumber> SequenceNumbers { get; set; }
        public DbSet<RoleUser> RoleUsers { get; set; }
        public DbSet<Audit> Audits { get; set; }
        public DbSet<UserPreference> UserPreferences { get; set; }
        public DbSet<Fee> Fees { get; set; }
        public DbSet<DocumentImage> DocumentImages { get; set; }
        public DbSet<Report> Reports { get; set; }
        public DbSet<CourtRoom> CourtRooms { get; set; }
        public DbSet<Judge> Judges { get; set; }
        public DbSet<JurorStatus> JurorStatuses { get; set; }
        public DbSet<PanelJuror> PanelJurors { get; set; }
        public DbSet<PanelJurorStatus> PanelJurorStatuses { get; set; }
        public DbSet<PanelStatus> PanelStatuses { get; set; }
        public DbSet<PoolJuror> PoolJurors { get; set; }
        public DbSet<PoolJurorStatus> PoolJurorStatuses { get; set; }
        public DbSet<PanelType> PanelTypes { get; set; }
        public DbSet<PoolType> PoolTypes { get; set; }
        public DbSet<Panel> Panels { get; set; }
        public DbSet<Document> Documents { get; set; }
        public DbSet<History> Histories { get; set; }
        public DbSet<Note> Notes { get; set; }
        public DbSet<LookupList> LookupLists { get; set; }
        public DbSet<PoolGroup> PoolGroups { get; set; }
        public DbSet<PanelAttendance> PanelAttendances { get; set; }
        public DbSet<PanelAttendanceJuror> PanelAttendanceJurors { get; set; }
        public DbSet<PoolAttendance> PoolAttendances { get; set; }
        public DbSet<PoolAttendanceJuror> PoolAttendanceJurors { get; set; }
        public DbSet<PaymentBatch> PaymentBatches { get; set; }
        public DbSet<PaymentCheck> PaymentChecks { get; set; }
        public DbSet<JurorStage> JurorStages { get; set; }
        public DbSet<Jurisdiction> Jurisdictions { get; set; }
        public DbSet<ZipCode> ZipCodes { get; set; }
        public DbSet<Pool> Pools { get; set; }
        public DbSet<Juror> Jurors { get; set; }
        public DbSet<DocumentType> DocumentTypes { get; set; }
        public DbSet<CloseOut> CloseOuts { get; set; }
        public DbSet<Questionnaire> Questionnaires { get; set; }
        public DbSet<QuestionnaireItem> QuestionnaireItems { get; set; }
        public DbSet<QuestionnaireResponse> QuestionnaireResponses { get; set; }
        public DbSet<CaseEvent> CaseEvents { get; set; }
        public DbSet<JudgeUser> JudgeUsers { get; set; }
        public DbSet<AddressCheck> AddressChecks { get; set; }
        public DbSet<Notification> Notifications { get; set; }
    }
}
