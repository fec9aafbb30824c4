/*
 * Represents one jury panel: its schedule, case and trial details, draw seeds, pool link, and its
 * jurors and attendance days. Stored columns follow the same pattern as the other entities:
 * setters mark Dirty and raise PropertyChanged, Copy and UpdateDBCopy use PanelDTO, and the XML
 * helpers use the shared Serializer. ClearDirty also reaches every PanelJuror and PanelAttendance.
 * ReOrderJurors and ShuffleJurors renumber seats through HoldsSeat and Reseat, so jurors who hold
 * a seat always come before released ones. The remaining helpers copy state between the panel's
 * jurors and a given Pool, or link attendance rows back to panel jurors by id.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    public class Panel : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        /// <summary>
        /// Backing fields of the stored columns; each is written only through its property, so
        /// every write runs OnPropertyChanged.
        /// </summary>
        private long _id;
        private DateTime? _startDate;
        private DateTime? _endDate;
        private long? _poolTypeId;
        private long? _panelTypeId;
        private string _description;
        private int? _size;
        private long? _judgeId;
        private long? _courtRoomId;
        private string _caseNumber;
        private DateTime? _voireDireBeginDate;
        private DateTime? _trialBeginDate;
        private long? _panelStatusId;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        /// <summary>
        /// Seed1 to Seed4 are not written by Seed(), which sets only the Seeds string.
        /// </summary>
        private long? _seed1;
        private long? _seed2;
        private long? _seed3;
        private long? _seed4;
        private long? _poolId;
        private long? _masterPanelId;
        private string _seeds;
        private DateTime? _voireDireEndDate;
        private string _disposition;
        private DateTime? _trialEndDate;
        private int? _daysJuryAbsent;
        private string _datesJuryAbsent;
        private DateTime? _dateAlternativesExcused;
        private string _accusedName;
        private string _sequestrationDates;
        private string _deliberationDates;
        /// <summary>
        /// Nullable in storage; HoldPay reads null as false.
        /// </summary>
        private bool? _holdPayment;
        private long? _questionnaireId;
        private bool _dirty;
        private bool? _reallyDirty;
        #endregion

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Raised by every stored-column setter, and also by OnMetricsChanged with the name
        /// "PanelJurors".
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Set fresh by the constructor and not copied by UpdateDomainEntity.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        /// <summary>
        /// Null until UpdateDBCopy runs; afterwards it holds the copy taken at that time and does
        /// not follow later edits.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Panel DBSynch { get; set; }

        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        public Panel Copy()
        {
            var dto = Jury.Domain.DTOs.PanelDTO.GetDTOFromDomainEntity(this);
            // The result is a new instance built from the DTO; this panel itself is left
            // unchanged.
            return Jury.Domain.DTOs.PanelDTO.GetDomainEntityFromDTO(dto);
        }

        /// <summary>
        /// Every failure gives an empty string. Non-string properties come back through ToString:
        /// for example, GetPropByName("SeedList") gives "System.UInt32[]", and
        /// GetPropByName("HoldPay") gives "True" or "False".
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return string.Empty; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return string.Empty; }

                object val = prop.GetValue(this, null);
                if (val == null) { return string.Empty; }
                return val.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Failures are swallowed. For example, SetPropByName("NeedsSeeds", true) hits a property
        /// with no setter, the exception is caught, and nothing changes. A value of the wrong type,
        /// such as an int for a long? column, fails the same way.
        /// </summary>
        public void SetPropByName(string name, object value)
        {
            try
            {
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return; }

                prop.SetValue(this, value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Both collections must be non-null. The constructor creates them, but their setters
        /// accept null, and a null collection here throws NullReferenceException after the panel's
        /// own flags are already cleared.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;

            // Children are cleared after the panel, so if a child throws, the panel's flags stay
            // cleared.
            foreach (PanelJuror item in this.PanelJurors)
            {
                item.ClearDirty();
            }

            foreach (PanelAttendance item in this.PanelAttendances)
            {
                item.ClearDirty();
            }
        }

        /// <summary>
        /// Copies the 35 stored columns, each through its setter, so the destination ends Dirty.
        /// PanelJurors, PanelAttendances, Pool, the draw settings and the skip flags are not
        /// copied.
        /// </summary>
        public static void UpdateDomainEntity(Panel source, Panel destination)
        {
            destination.Id = source.Id;
            destination.StartDate = source.StartDate;
            destination.EndDate = source.EndDate;
            destination.PoolTypeId = source.PoolTypeId;
            destination.PanelTypeId = source.PanelTypeId;
            destination.Description = source.Description;
            destination.Size = source.Size;
            destination.JudgeId = source.JudgeId;
            destination.CourtRoomId = source.CourtRoomId;
            destination.CaseNumber = source.CaseNumber;
            destination.VoireDireBeginDate = source.VoireDireBeginDate;
            destination.TrialBeginDate = source.TrialBeginDate;
            destination.PanelStatusId = source.PanelStatusId;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.Seed1 = source.Seed1;
            destination.Seed2 = source.Seed2;
            destination.Seed3 = source.Seed3;
            destination.Seed4 = source.Seed4;
            destination.PoolId = source.PoolId;
            destination.MasterPanelId = source.MasterPanelId;
            destination.Seeds = source.Seeds;
            destination.VoireDireEndDate = source.VoireDireEndDate;
            destination.Disposition = source.Disposition;
            destination.TrialEndDate = source.TrialEndDate;
            destination.DaysJuryAbsent = source.DaysJuryAbsent;
            destination.DatesJuryAbsent = source.DatesJuryAbsent;
            destination.DateAlternativesExcused = source.DateAlternativesExcused;
            destination.AccusedName = source.AccusedName;
            destination.SequestrationDates = source.SequestrationDates;
            destination.DeliberationDates = source.DeliberationDates;
            destination.HoldPayment = source.HoldPayment;
            destination.QuestionnaireId = source.QuestionnaireId;
        }

        /// <summary>
        /// Starts with two empty collections rather than null ones, which ClearDirty and the juror
        /// helpers rely on. Auto-properties skip OnPropertyChanged, so Dirty starts false.
        /// </summary>
        public Panel()
        {
            InstanceID = Guid.NewGuid();
            this.PanelJurors = new ObservableCollection<PanelJuror>();
            this.PanelAttendances = new ObservableCollection<PanelAttendance>();
        }

        public delegate void PanelMessageHandler(string message);

        /// <summary>
        /// Progress messages of a draw, for a screen that shows them.
        /// </summary>
        public event PanelMessageHandler PanelMessage;

        /// <summary>
        /// With no subscriber, the message is dropped.
        /// </summary>
        public void RaiseMessage(string message)
        {
            if (PanelMessage != null)
            {
                PanelMessage(message);
            }
        }

        /// <summary>
        /// When positive, a draw adds this many jurors instead of the panel size.
        /// </summary>
        public long DrawAdditionalJurorCount { get; set; }

        /// <summary>
        /// A draw gives the free seats below the highest used seat first.
        /// </summary>
        public bool DrawFillInGaps { get; set; }

        /// <summary>
        /// The pool group whose jurors a draw takes; null or a group without a number means all
        /// groups.
        /// </summary>
        public PoolGroup PoolGroupForDraw { get; set; }

        /// <summary>
        /// The pool attendance day whose checked-in jurors a draw takes.
        /// </summary>
        public PoolAttendance PoolAttendanceForDraw { get; set; }

        /// <summary>
        /// The random seeds of the draw, read from Seeds (comma-separated) or else from Seed1 to
        /// Seed4. Left out of the XML: Seeds and Seed1 to Seed4 cross, and this is read from them.
        /// </summary>
        [IgnoreDataMember]
        public uint[] SeedList
        {
            // Pool here names the type, since the property has the same name as its type, so this
            // is a static call that works even while the Pool property is null. A new array is
            // parsed on every read.
            get { return Pool.ParseSeeds(this.Seeds, this.Seed1, this.Seed2, this.Seed3, this.Seed4); }
        }

        /// <summary>
        /// A panel without seeds needs them before a draw. Seeds kept from an earlier draw make it
        /// repeatable.
        /// </summary>
        public bool NeedsSeeds
        {
            // Parses the seeds again on each read.
            get { return this.SeedList.Length == 0; }
        }

        /// <summary>
        /// The pool the panel draws from (by PoolId). Left out of the XML so the graph has no
        /// cycle.
        /// </summary>
        [IgnoreDataMember]
        public virtual Pool Pool { get; set; }

        /// <summary>
        /// The panel's payments are held (HoldPayment).
        /// </summary>
        public bool HoldPay
        {
            // GetValueOrDefault turns a null HoldPayment into false.
            get { return this.HoldPayment.GetValueOrDefault(); }
        }

        /// <summary>
        /// A new panel, not yet saved.
        /// </summary>
        public static Panel CreateNew()
        {
            // Dirty false, Id 0, no jurors and no attendance days.
            return new Panel();
        }

        /// <summary>
        /// Takes the seeds for the next draw (from the random service or typed in).
        /// </summary>
        public void Seed(Seeds seeds)
        {
            // Writing Seeds marks the panel Dirty; Seed1 to Seed4 keep whatever they held before.
            this.Seeds = seeds.SeedList;
        }

        /// <summary>
        /// The panel's jurors by seat, only the seated ones when seatedOnly is set.
        /// </summary>
        public ObservableCollection<PanelJuror> GetPanelJurors(bool seatedOnly)
        {
            // Returns a new collection, so adding to it or removing from it leaves PanelJurors
            // unchanged. A juror with no seat sorts as seat 0, ahead of seat 1, and OrderBy keeps
            // jurors with equal seats in their collection order.
            return new ObservableCollection<PanelJuror>(this.PanelJurors.Where(t => !seatedOnly || t.IsSeated).OrderBy(t => t.Seat.GetValueOrDefault()));
        }

        /// <summary>
        /// The jurors still holding a seat (seated, pending or without a status), as a draw counts
        /// them, take seats 1, 2, ... in their seat order; the released jurors follow them.
        /// </summary>
        public void ReOrderJurors()
        {
            // Worked example: holders with seats null, 2 and 5, plus a released juror in seat 3,
            // become seats 1, 2, 3 and 4. The null seat sorts as 0 and so comes first.
            this.Reseat(this.PanelJurors.Where(HoldsSeat).OrderBy(t => t.Seat.GetValueOrDefault()).ToList());
        }

        /// <summary>
        /// As ReOrderJurors, with the jurors holding a seat put in random order first.
        /// </summary>
        public void ShuffleJurors()
        {
            // Only seat holders are shuffled; released jurors keep their relative order behind
            // them in Reseat. The generator is the system's cryptographic one, not SeedList, so a
            // shuffle cannot be repeated from the panel's seeds.
            List<PanelJuror> jurors = this.PanelJurors.Where(HoldsSeat).ToList();
            using (var random = RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                // Walks from the last index down to 1, swapping each position with one at or
                // before it. With zero or one holder the loop does not run and the seats are only
                // renumbered.
                for (int i = jurors.Count - 1; i > 0; i--)
                {
                    random.GetBytes(bytes);
                    // Four random bytes make an unsigned value, and the remainder picks an index
                    // in 0..i. For example, with i = 4 a value of 13 gives j = 3.
                    int j = (int)(BitConverter.ToUInt32(bytes, 0) % (uint)(i + 1));
                    PanelJuror swap = jurors[i];
                    jurors[i] = jurors[j];
                    jurors[j] = swap;
                }
            }
            this.Reseat(jurors);
        }

        /// <summary>
        /// A juror matching none of the three flags counts as released and is numbered after every
        /// seat holder.
        /// </summary>
        private static bool HoldsSeat(PanelJuror panelJuror)
        {
            return panelJuror.IsSeated || panelJuror.StatusNotSet || panelJuror.IsPending;
        }

        /// <summary>
        /// The caller decides the order of the holders. Released jurors are appended in order of
        /// their current seats, which none of them has lost yet, because holders are renumbered
        /// first.
        /// </summary>
        private void Reseat(List<PanelJuror> holdingSeats)
        {
            int seat = 0;
            foreach (PanelJuror panelJuror in holdingSeats.Concat(this.PanelJurors.Where(t => !HoldsSeat(t)).OrderBy(t => t.Seat.GetValueOrDefault())))
            {
                seat++;
                // Only a seat that differs is written, so jurors already in place are not touched.
                // A null seat always differs and gets a number.
                if (panelJuror.Seat != seat) panelJuror.Seat = seat;
            }
        }

        /// <summary>
        /// Raises the event of the jurors, which the panel's counts are made from, without setting
        /// Dirty.
        /// </summary>
        public void OnMetricsChanged()
        {
            // Signals that counts based on the jurors may have changed. It does not touch Dirty,
            // unlike the column setters.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("PanelJurors"));
            }
        }

        /// <summary>
        /// Shows on each panel juror its row in the pool: the pool and pool juror ids, whether the
        /// row is active, the debit card and whether the questionnaire came back.
        /// </summary>
        public void SetPoolNumbersOnJurors(Pool pool)
        {
            foreach (PanelJuror panelJuror in this.PanelJurors)
            {
                // Fills in the back-reference only when it is missing, so a juror already pointing
                // at a panel keeps that reference.
                if (panelJuror.Panel == null) panelJuror.Panel = this;
                // The pool must be non-null; it is dereferenced for every juror.
                panelJuror.SetPoolNumbers(pool, pool.GetPoolJurorByPanelJuror(panelJuror));
            }
        }

        /// <summary>
        /// Marks the panel jurors whose juror is among the checked-in juror ids.
        /// </summary>
        public void UpdateCheckedInStatus(List<long> checkedInJurorIds)
        {
            foreach (PanelJuror panelJuror in this.PanelJurors)
            {
                // A null list clears the mark on every juror. A juror with no JurorId is looked up
                // as 0, so it is marked only if the list contains 0.
                panelJuror.IsCheckedId = checkedInJurorIds != null && checkedInJurorIds.Contains(panelJuror.JurorId.GetValueOrDefault());
            }
        }

        /// <summary>
        /// Copies the excused flags of each panel juror's pool row, which a new attendance day
        /// reads when it decides whom to add.
        /// </summary>
        public void UpdateExcuseStatusFromPool(Pool pool)
        {
            foreach (PanelJuror panelJuror in this.PanelJurors)
            {
                PoolJuror poolJuror = pool.GetPoolJurorByPanelJuror(panelJuror);
                // No matching pool row, or a null flag on that row, gives false.
                panelJuror.ExcusedInPool = poolJuror != null && poolJuror.Excused.GetValueOrDefault();
                panelJuror.ExcusedNotPaidInPool = poolJuror != null && poolJuror.ExcusedNotPaid.GetValueOrDefault();
            }
        }

        /// <summary>
        /// The earliest attendance day, or null without any.
        /// </summary>
        public DateTime? GetFirstAttendanceDate()
        {
            // The Where drops days with no date, and Min over the remaining nullable dates gives
            // null when none are left. For example, days on the 3rd, on the 1st and with no date
            // give the 1st.
            return this.PanelAttendances.Where(t => t.AttendanceDate.HasValue).Select(t => t.AttendanceDate).Min();
        }

        /// <summary>
        /// Links every attendance row to its panel juror (by PanelJurorId).
        /// </summary>
        public void SetPanelJurorOnAtendanceJurors()
        {
            foreach (PanelAttendance panelAttendance in this.PanelAttendances)
            {
                foreach (PanelAttendanceJuror row in panelAttendance.PanelAttendanceJurors)
                {
                    // Every row's link is overwritten, and it becomes null when no panel juror
                    // matches. A row with no PanelJurorId matches the first panel juror whose Id
                    // is 0, and with duplicate ids the first one wins.
                    row.PanelJuror = this.PanelJurors.FirstOrDefault(t => t.Id == row.PanelJurorId.GetValueOrDefault());
                }
            }
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? StartDate
        {
            get { return this._startDate; }
            set { this._startDate = value; this.OnPropertyChanged("StartDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? EndDate
        {
            get { return this._endDate; }
            set { this._endDate = value; this.OnPropertyChanged("EndDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PoolTypeId
        {
            get { return this._poolTypeId; }
            set { this._poolTypeId = value; this.OnPropertyChanged("PoolTypeId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PanelTypeId
        {
            get { return this._panelTypeId; }
            set { this._panelTypeId = value; this.OnPropertyChanged("PanelTypeId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get { return this._description; }
            set { this._description = value; this.OnPropertyChanged("Description"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Size
        {
            get { return this._size; }
            set { this._size = value; this.OnPropertyChanged("Size"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? JudgeId
        {
            get { return this._judgeId; }
            set { this._judgeId = value; this.OnPropertyChanged("JudgeId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? CourtRoomId
        {
            get { return this._courtRoomId; }
            set { this._courtRoomId = value; this.OnPropertyChanged("CourtRoomId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CaseNumber
        {
            get { return this._caseNumber; }
            set { this._caseNumber = value; this.OnPropertyChanged("CaseNumber"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? VoireDireBeginDate
        {
            get { return this._voireDireBeginDate; }
            set { this._voireDireBeginDate = value; this.OnPropertyChanged("VoireDireBeginDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? TrialBeginDate
        {
            get { return this._trialBeginDate; }
            set { this._trialBeginDate = value; this.OnPropertyChanged("TrialBeginDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PanelStatusId
        {
            get { return this._panelStatusId; }
            set { this._panelStatusId = value; this.OnPropertyChanged("PanelStatusId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long CreateByUserId
        {
            get { return this._createByUserId; }
            set { this._createByUserId = value; this.OnPropertyChanged("CreateByUserId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime CreateDate
        {
            get { return this._createDate; }
            set { this._createDate = value; this.OnPropertyChanged("CreateDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? ModifyByUserId
        {
            get { return this._modifyByUserId; }
            set { this._modifyByUserId = value; this.OnPropertyChanged("ModifyByUserId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? ModifyDate
        {
            get { return this._modifyDate; }
            set { this._modifyDate = value; this.OnPropertyChanged("ModifyDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? Seed1
        {
            get { return this._seed1; }
            set { this._seed1 = value; this.OnPropertyChanged("Seed1"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? Seed2
        {
            get { return this._seed2; }
            set { this._seed2 = value; this.OnPropertyChanged("Seed2"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? Seed3
        {
            get { return this._seed3; }
            set { this._seed3 = value; this.OnPropertyChanged("Seed3"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? Seed4
        {
            get { return this._seed4; }
            set { this._seed4 = value; this.OnPropertyChanged("Seed4"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PoolId
        {
            get { return this._poolId; }
            set { this._poolId = value; this.OnPropertyChanged("PoolId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? MasterPanelId
        {
            get { return this._masterPanelId; }
            set { this._masterPanelId = value; this.OnPropertyChanged("MasterPanelId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Seeds
        {
            get { return this._seeds; }
            set { this._seeds = value; this.OnPropertyChanged("Seeds"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? VoireDireEndDate
        {
            get { return this._voireDireEndDate; }
            set { this._voireDireEndDate = value; this.OnPropertyChanged("VoireDireEndDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Disposition
        {
            get { return this._disposition; }
            set { this._disposition = value; this.OnPropertyChanged("Disposition"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? TrialEndDate
        {
            get { return this._trialEndDate; }
            set { this._trialEndDate = value; this.OnPropertyChanged("TrialEndDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? DaysJuryAbsent
        {
            get { return this._daysJuryAbsent; }
            set { this._daysJuryAbsent = value; this.OnPropertyChanged("DaysJuryAbsent"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DatesJuryAbsent
        {
            get { return this._datesJuryAbsent; }
            set { this._datesJuryAbsent = value; this.OnPropertyChanged("DatesJuryAbsent"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? DateAlternativesExcused
        {
            get { return this._dateAlternativesExcused; }
            set { this._dateAlternativesExcused = value; this.OnPropertyChanged("DateAlternativesExcused"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccusedName
        {
            get { return this._accusedName; }
            set { this._accusedName = value; this.OnPropertyChanged("AccusedName"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SequestrationDates
        {
            get { return this._sequestrationDates; }
            set { this._sequestrationDates = value; this.OnPropertyChanged("SequestrationDates"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeliberationDates
        {
            get { return this._deliberationDates; }
            set { this._deliberationDates = value; this.OnPropertyChanged("DeliberationDates"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? HoldPayment
        {
            get { return this._holdPayment; }
            set { this._holdPayment = value; this.OnPropertyChanged("HoldPayment"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? QuestionnaireId
        {
            get { return this._questionnaireId; }
            set { this._questionnaireId = value; this.OnPropertyChanged("QuestionnaireId"); }
        }

        /// <summary>
        /// Replacing the collection itself raises no PropertyChanged event and leaves Dirty
        /// unchanged; only the column setters do that.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual ObservableCollection<PanelJuror> PanelJurors { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipSavePanelJurors { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual ObservableCollection<PanelAttendance> PanelAttendances { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipSavePanelAttendances { get; set; }

        /// <summary>
        /// A plain property: setting it neither raises PropertyChanged nor runs OnPropertyChanged.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Dirty
        {
            get { return _dirty; }
            set { _dirty = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? ReallyDirty
        {
            get { return _reallyDirty; }
            set { _reallyDirty = value; }
        }
        #endregion

        /// <summary>
        /// Runs on every setter call, even when the value did not change, and sets Dirty before
        /// handlers run.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            Dirty = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Passes the runtime type, so a derived instance is serialized as its own type.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            // GetTempFileName creates an empty file in the user's temp folder and returns its
            // path.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            // The true argument allows an existing target to be overwritten; the target's folder
            // must already exist.
            File.Copy(path, file, true);
            // Removes the temp file once the copy is in place.
            File.Delete(path);
        }

        /// <summary>
        /// Pool is left out of the XML, so a panel loaded from XML has a null Pool until a caller
        /// sets one.
        /// </summary>
        public static Panel LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<Panel>(xml);
        }

        public static Panel LoadXMLFromFile(string file)
        {
            // Reads the whole file as text and then parses it like LoadXML.
            return Serializer.DeserializeResponse<Panel>(File.ReadAllText(file));
        }
    }
}
