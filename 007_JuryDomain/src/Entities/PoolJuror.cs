using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

using ExpressMath;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    public class PoolJuror : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private long? _poolId;
        private long? _jurorId;
        private bool? _employeerPaid;
        private bool? _checkedIn;
        private long? _poolJurorStatusId;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private int? _jurorNumber;
        private int? _groupNumber;
        private int? _employeerPaidDays;
        private bool? _donatePay;
        private long? _donatePayToId;
        private bool? _active;
        private bool? _returnedAndQualified;
        private long? _movedToPoolId;
        private long? _movedFromPoolId;
        private bool? _excused;
        private bool? _excusedNotPaid;
        private string _excuseDesc;
        private bool? _resummoned;
        private bool? _doesNotWantToReceivePayment;
        private decimal? _notWantedPaymentAmount;
        private bool? _onlineCheckedIn;
        private DateTime? _checkoutDate;
        private string _address1;
        private string _address2;
        private string _city;
        private string _state;
        private string _zip;
        private bool? _sentToAddressCheck;
        private long? _origPoolId;
        private bool? _skipFTA;
        private bool? _panelMove;
        private string _mileStatus;
        private string _mileXML;
        private int? _milesAway;
        private bool? _questionnaireReturned;
        private string _debitCardID;
        private bool? _skipDigitalPayment;
        private bool? _custom1;
        private bool? _custom2;
        private bool? _custom3;
        private bool _dirty;
        private bool? _reallyDirty;
        #endregion

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public PoolJuror DBSynch { get; set; }

        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        public PoolJuror Copy()
        {
            var dto = Jury.Domain.DTOs.PoolJurorDTO.GetDTOFromDomainEntity(this);
            return Jury.Domain.DTOs.PoolJurorDTO.GetDomainEntityFromDTO(dto);
        }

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

        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;

            foreach (QuestionnaireResponse item in this.QuestionnaireResponses)
            {
                item.ClearDirty();
            }
        }

        public static void UpdateDomainEntity(PoolJuror source, PoolJuror destination)
        {
            destination.Id = source.Id;
            destination.PoolId = source.PoolId;
            destination.JurorId = source.JurorId;
            destination.EmployeerPaid = source.EmployeerPaid;
            destination.CheckedIn = source.CheckedIn;
            destination.PoolJurorStatusId = source.PoolJurorStatusId;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.JurorNumber = source.JurorNumber;
            destination.GroupNumber = source.GroupNumber;
            destination.EmployeerPaidDays = source.EmployeerPaidDays;
            destination.DonatePay = source.DonatePay;
            destination.DonatePayToId = source.DonatePayToId;
            destination.Active = source.Active;
            destination.ReturnedAndQualified = source.ReturnedAndQualified;
            destination.MovedToPoolId = source.MovedToPoolId;
            destination.MovedFromPoolId = source.MovedFromPoolId;
            destination.Excused = source.Excused;
            destination.ExcusedNotPaid = source.ExcusedNotPaid;
            destination.ExcuseDesc = source.ExcuseDesc;
            destination.Resummoned = source.Resummoned;
            destination.DoesNotWantToReceivePayment = source.DoesNotWantToReceivePayment;
            destination.NotWantedPaymentAmount = source.NotWantedPaymentAmount;
            destination.OnlineCheckedIn = source.OnlineCheckedIn;
            destination.CheckoutDate = source.CheckoutDate;
            destination.Address1 = source.Address1;
            destination.Address2 = source.Address2;
            destination.City = source.City;
            destination.State = source.State;
            destination.Zip = source.Zip;
            destination.SentToAddressCheck = source.SentToAddressCheck;
            destination.OrigPoolId = source.OrigPoolId;
            destination.SkipFTA = source.SkipFTA;
            destination.PanelMove = source.PanelMove;
            destination.MileStatus = source.MileStatus;
            destination.MileXML = source.MileXML;
            destination.MilesAway = source.MilesAway;
            destination.QuestionnaireReturned = source.QuestionnaireReturned;
            destination.DebitCardID = source.DebitCardID;
            destination.SkipDigitalPayment = source.SkipDigitalPayment;
            destination.Custom1 = source.Custom1;
            destination.Custom2 = source.Custom2;
            destination.Custom3 = source.Custom3;
        }

        public PoolJuror()
        {
            InstanceID = Guid.NewGuid();
            this.QuestionnaireResponses = new ObservableCollection<QuestionnaireResponse>();
            this.CommonAttendances = new ObservableCollection<CommonAttendance>();
        }

        /// <summary>
        /// A new pool juror row for the juror, active and not checked in or excused. The caller
        /// sets the pool, the Juror object and the dates.
        /// </summary>
        public static PoolJuror CreateNew(Juror juror)
        {
            var newObject = new PoolJuror();
            if (juror != null) newObject.JurorId = juror.Id;
            newObject.Active = true;
            newObject.CheckedIn = false;
            newObject.Excused = false;
            newObject.ExcusedNotPaid = false;
            newObject.EmployeerPaid = false;
            newObject.DonatePay = false;
            newObject.DoesNotWantToReceivePayment = false;
            newObject.Resummoned = false;
            return newObject;
        }

        /// <summary>
        /// The juror (by JurorId).
        /// </summary>
        public virtual Juror Juror { get; set; }

        /// <summary>
        /// The parent pool (by PoolId). Left out of the XML so a pool graph has no cycle.
        /// </summary>
        [IgnoreDataMember]
        public virtual Pool Pool { get; set; }

        /// <summary>
        /// The group of the pool with this juror's GroupNumber; null when the pool is not loaded
        /// or has no such group.
        /// </summary>
        public PoolGroup PoolGroup
        {
            get
            {
                if (this.Pool == null || this.Pool.PoolGroups == null) return null;
                return this.Pool.PoolGroups.FirstOrDefault(t => t.GroupNumber.GetValueOrDefault() == this.GroupNumber.GetValueOrDefault());
            }
        }

        /// <summary>
        /// The service dates the excuse checks use: the pool's dates, or a panel's when the pool
        /// takes them from a panel.
        /// </summary>
        public DateTime? PoolStartDate { get; set; }
        public DateTime? PoolEndDate { get; set; }

        /// <summary>
        /// Copies of the pool's flags and settings, set when the pool loads its jurors.
        /// </summary>
        public bool OnlyPullQualifiedJurorsForServicePool { get; set; }
        public bool IsMasterPool { get; set; }
        public bool EnableMasterAndServicePools { get; set; }

        /// <summary>
        /// Where else the juror serves, e.g. "Pool: 12, Panel: 40 (SEATED)".
        /// </summary>
        public string JurorStatus { get; set; }

        /// <summary>
        /// The latest attendance day of this pool juror.
        /// </summary>
        public DateTime? LastCheckInTime { get; set; }

        /// <summary>
        /// CheckedIn as a plain flag (left out of the XML, CheckedIn travels).
        /// </summary>
        [IgnoreDataMember]
        public bool IsCheckedIn
        {
            get { return this.CheckedIn.GetValueOrDefault(); }
            set { this.CheckedIn = value; }
        }

        private DateTime? ServiceStartDate
        {
            get { return this.PoolStartDate ?? (this.Pool == null ? null : this.Pool.StartDate); }
        }

        private DateTime? ServiceEndDate
        {
            get { return this.PoolEndDate ?? (this.Pool == null ? null : this.Pool.EndDate); }
        }

        /// <summary>
        /// The juror's status from the shared JurorStatus.Items list, or null.
        /// </summary>
        private Jury.Domain.Entities.JurorStatus JurorStatusItem
        {
            get
            {
                if (this.StatusId == 0 || Jury.Domain.Entities.JurorStatus.Items == null) return null;
                return Jury.Domain.Entities.JurorStatus.Items.FirstOrDefault(t => t.Id == this.StatusId);
            }
        }

        /// <summary>
        /// The juror's current status id (0 without a juror or status); setting it sets the
        /// juror's status (0 clears it). Left out of the XML; the juror's status travels.
        /// </summary>
        [IgnoreDataMember]
        public long StatusId
        {
            get { return this.Juror == null ? 0 : this.Juror.JurorStatusId.GetValueOrDefault(); }
            set { if (this.Juror != null) this.Juror.JurorStatusId = value == 0 ? (long?)null : value; }
        }

        /// <summary>
        /// Worked out from the juror: a status that is not available for service, excusing the
        /// juror permanently or for a date range that touches the service dates.
        /// </summary>
        public bool IsExcused
        {
            get
            {
                if (this.StatusId == 0) return false;
                var status = this.JurorStatusItem;
                if (status != null && status.AvailableForService.GetValueOrDefault()) return false;
                if (this.Juror.ExcusePermanently.GetValueOrDefault()) return true;
                return !this.Juror.IsInDateRange(this.ServiceStartDate, this.ServiceEndDate);
            }
        }

        /// <summary>
        /// Excused with a status that is not a paid excuse.
        /// </summary>
        public bool IsExcusedAndNotPaid
        {
            get
            {
                if (!this.IsExcused) return false;
                var status = this.JurorStatusItem;
                return status != null && !status.PaidExcuse.GetValueOrDefault();
            }
        }

        /// <summary>
        /// The status and excuse dates, e.g. "POSTPONED (3/4/2024 - 3/17/2024)" or "MEDICAL -
        /// Permanently"; "" when the juror is not excused.
        /// </summary>
        public string GetExcuseDesc()
        {
            if (!this.IsExcused) return "";
            var status = this.JurorStatusItem;
            string description = status == null ? "" : status.Description.NullSafeTrim();
            if (this.Juror.ExcusePermanently.GetValueOrDefault())
            {
                return (description + " - Permanently").NullSafeTrim();
            }
            return (description + " (" + this.Juror.ExcuseStartDate.GetValueOrDefault().ToString("M/d/yyyy") + " - " + this.Juror.ExcuseEndDate.GetValueOrDefault().ToString("M/d/yyyy") + ")").NullSafeTrim();
        }

        /// <summary>
        /// The stored excuse description ("" when there is none).
        /// </summary>
        public string ExcuseDescription
        {
            get { return this.ExcuseDesc ?? ""; }
        }

        /// <summary>
        /// Raises the events of the derived excuse values without setting Dirty.
        /// </summary>
        public void OnIsExcusedChanged()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("IsExcused"));
                PropertyChanged(this, new PropertyChangedEventArgs("IsExcusedAndNotPaid"));
                PropertyChanged(this, new PropertyChangedEventArgs("ExcuseDescription"));
            }
        }

        /// <summary>
        /// A program that never saves questionnaire responses with its pool jurors sets this once
        /// at start; every pool juror then skips them.
        /// </summary>
        public static bool SkipAllJurorsSaveQuestionnaireResponses { get; set; }

        public bool IsNotCheckedIn
        {
            get { return !this.IsCheckedIn; }
        }

        /// <summary>
        /// The descriptions of the pools the juror moved from and to, for the screens.
        /// </summary>
        public string MovedFromToPoolDesc { get; set; }
        public string MovedToPoolDesc { get; set; }

        /// <summary>
        /// No excuse of the juror touches the service dates (PoolStartDate/PoolEndDate, else the
        /// pool's), and the juror is not excused permanently.
        /// </summary>
        public bool IsJurorFullyInDateRange
        {
            get
            {
                if (this.Juror == null) return true;
                if (this.Juror.ExcusePermanently.GetValueOrDefault()) return false;
                return this.Juror.IsInDateRange(this.ServiceStartDate, this.ServiceEndDate);
            }
        }

        /// <summary>
        /// Gives the juror's row of the attendance day that day's partial-day state.
        /// </summary>
        public void UpdatePartialDayStatus(PoolAttendance poolAttendance)
        {
            if (poolAttendance == null) return;
            PoolAttendanceJuror row = poolAttendance.GetPoolAttendanceJuror(this);
            if (row != null && row.PartialDay.GetValueOrDefault() != poolAttendance.PartialDay.GetValueOrDefault())
            {
                row.PartialDay = poolAttendance.PartialDay.GetValueOrDefault();
            }
        }

        /// <summary>
        /// The first panel in JurorStatus on which the juror is seated, and the first pool named
        /// there; 0 for none.
        /// </summary>
        public long GetFirstSeatedPanelID()
        {
            return GetFirstIdInStatus(this.JurorStatus, "Panel", true);
        }

        public long GetFirstSeatedPoolID()
        {
            return GetFirstIdInStatus(this.JurorStatus, "Pool", false);
        }

        /// <summary>
        /// Reads a status text such as "Pool: 12 JANUARY, Panel: 40 CIVIL (SEATED)": the id of the
        /// first "Pool:" or "Panel:" entry, seated ones only when asked; 0 for none.
        /// </summary>
        internal static long GetFirstIdInStatus(string status, string kind, bool seatedOnly)
        {
            MatchCollection entries = Regex.Matches(status ?? "", @"(Pool|Panel): (\d+)");
            for (int i = 0; i < entries.Count; i++)
            {
                if (entries[i].Groups[1].Value != kind) continue;
                int end = i + 1 < entries.Count ? entries[i + 1].Index : status.Length;
                if (seatedOnly && !status.Substring(entries[i].Index, end - entries[i].Index).Contains("(SEATED)")) continue;
                return long.Parse(entries[i].Groups[2].Value);
            }
            return 0;
        }

        /// <summary>
        /// Raise the events of what the screens show of the juror, without setting Dirty, after
        /// the Juror was replaced or its age, documents or way of notice changed.
        /// </summary>
        public void OnJurorChanged()
        {
            if (PropertyChanged != null)
            {
                foreach (string name in new[] { "Juror", "StatusId", "LineAddressAndDL", "LineAddressLessAddress2", "ResidentialLineAddressLessAddress2" })
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
                }
            }
            this.OnIsExcusedChanged();
        }

        public void OnAgeChanged()
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Juror"));
        }

        public void OnDocumentStateChanged()
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Juror"));
        }

        public void OnNotifyByChanged()
        {
            if (this.Juror != null) this.Juror.OnNotifyByChanged();
        }

        /// <summary>
        /// This row's own (check) address, in the layout of Juror.FullAddress.
        /// </summary>
        public string FullAddress
        {
            get
            {
                return (this.Address1.NullSafeTrim() + " " + this.Address2.NullSafeTrim()).NullSafeTrim() +
                       "\r\n" +
                       (this.City.NullSafeTrim() + (this.State.IsEmpty() ? "" : ", ") + this.State.NullSafeTrim() + " " + this.Zip.NullSafeTrim()).NullSafeTrim();
            }
        }

        /// <summary>
        /// The juror's address on one line with the driver's license number, e.g. "12 Main St,
        /// Springfield, IL 62701; DL: S123"; "" without a juror.
        /// </summary>
        public string LineAddressAndDL
        {
            get
            {
                if (this.Juror == null) return "";
                return this.Juror.LineAddress + "; DL: " + this.Juror.DLNumber.NullSafeTrim();
            }
        }

        /// <summary>
        /// The juror's address on one line without Address2, for distance lookups.
        /// </summary>
        public string LineAddressLessAddress2
        {
            get
            {
                if (this.Juror == null) return "";
                return this.Juror.Address1.NullSafeTrim() + ", " +
                       (this.Juror.City.NullSafeTrim() + (this.Juror.State.IsEmpty() ? "" : ", ") + this.Juror.State.NullSafeTrim() + " " + this.Juror.ZipFormatted).NullSafeTrim();
            }
        }

        public string ResidentialLineAddressLessAddress2
        {
            get
            {
                if (this.Juror == null) return "";
                return this.Juror.ResidentialAddress1.NullSafeTrim() + ", " +
                       (this.Juror.ResidentialCity.NullSafeTrim() + (this.Juror.ResidentialState.IsEmpty() ? "" : ", ") + this.Juror.ResidentialState.NullSafeTrim() + " " + this.Juror.ResidentialZipFormatted).NullSafeTrim();
            }
        }

        /// <summary>
        /// Whether a panel may draw this pool juror: the row is active and not excused, the juror
        /// is active and not excused permanently, and a status that is not available for service
        /// does not touch the service dates. A master pool that only passes on qualified jurors
        /// also needs ReturnedAndQualified.
        /// </summary>
        public bool IsJurorQualified()
        {
            if (this.Juror == null) return false;
            if (!this.Active.GetValueOrDefault()) return false;
            if (this.Excused.GetValueOrDefault()) return false;
            if (!this.Juror.Active.GetValueOrDefault()) return false;
            if (this.Juror.ExcusePermanently.GetValueOrDefault()) return false;
            if (this.EnableMasterAndServicePools && this.IsMasterPool && this.OnlyPullQualifiedJurorsForServicePool && !this.ReturnedAndQualified.GetValueOrDefault()) return false;

            if (this.StatusId == 0) return true;
            var status = this.JurorStatusItem;
            if (status != null && status.AvailableForService.GetValueOrDefault()) return true;
            return this.Juror.IsInDateRange(this.ServiceStartDate, this.ServiceEndDate);
        }

        /// <summary>
        /// The attendance days being paid, pool and panel, while a payment is worked out.
        /// </summary>
        public ObservableCollection<CommonAttendance> CommonAttendances { get; set; }

        /// <summary>
        /// The juror sits on a panel whose payment is on hold.
        /// </summary>
        public bool HasPanelOnHold { get; set; }

        /// <summary>
        /// Whether a panel day with the same paid state falls on the date of this pool day; that
        /// day is then paid through the panel.
        /// </summary>
        public bool DoesCommonPanelAttendanceExist(CommonAttendance poolAttendance, bool paid)
        {
            DateTime date = poolAttendance.AttendanceDate.GetValueOrDefault().Date;
            return this.CommonAttendances.Any(t => t.IsPanelAttendance && t.IsPaid == paid && t.AttendanceDate.GetValueOrDefault().Date == date);
        }

        /// <summary>
        /// Whether this is the first panel day with the same paid state on its date, so a juror
        /// on two panels in one day is paid once.
        /// </summary>
        public bool IsCommonPanelAttendanceJurorFirst(CommonAttendance panelAttendance, bool paid)
        {
            DateTime date = panelAttendance.AttendanceDate.GetValueOrDefault().Date;
            CommonAttendance first = this.CommonAttendances.FirstOrDefault(t => t.IsPanelAttendance && t.IsPaid == paid && t.AttendanceDate.GetValueOrDefault().Date == date);
            return first == null || object.ReferenceEquals(first, panelAttendance);
        }

        #region Payment figures

        // Counted by the payment calculation; the fee formulas read them by name.
        public int PoolOverridePayDays { get; set; }
        public int PoolAdjustedOverridePayDays { get; set; }
        public int PanelOverridePayDays { get; set; }
        public int PanelAdjustedOverridePayDays { get; set; }
        public int PoolFullDays { get; set; }
        public int PoolFullAdjustedDays { get; set; }
        public int PoolPartialDays { get; set; }
        public int PoolPartialAdjustedDays { get; set; }
        public int PanelFullDays { get; set; }
        public int PanelFullAdjustedDays { get; set; }
        public int PanelPartialDays { get; set; }
        public int PanelPartialAdjustedDays { get; set; }
        public int PanelFullDaysSeated { get; set; }
        public int PanelFullDaysNotSeated { get; set; }
        public int PanelFullAdjustedDaysSeated { get; set; }
        public int PanelFullAdjustedDaysNotSeated { get; set; }
        public int PanelPartialDaysSeated { get; set; }
        public int PanelPartialDaysNotSeated { get; set; }
        public int PanelPartialAdjustedDaysSeated { get; set; }
        public int PanelPartialAdjustedDaysNotSeated { get; set; }
        public int PoolFullDaysPaid { get; set; }
        public int PoolFullAdjustedDaysPaid { get; set; }
        public int PoolPartialDaysPaid { get; set; }
        public int PoolPartialAdjustedDaysPaid { get; set; }
        public int PanelFullDaysPaid { get; set; }
        public int PanelFullAdjustedDaysPaid { get; set; }
        public int PanelPartialDaysPaid { get; set; }
        public int PanelPartialAdjustedDaysPaid { get; set; }
        public int PanelFullDaysSeatedPaid { get; set; }
        public int PanelFullDaysNotSeatedPaid { get; set; }
        public int PanelFullAdjustedDaysSeatedPaid { get; set; }
        public int PanelFullAdjustedDaysNotSeatedPaid { get; set; }
        public int PanelPartialDaysSeatedPaid { get; set; }
        public int PanelPartialDaysNotSeatedPaid { get; set; }
        public int PanelPartialAdjustedDaysSeatedPaid { get; set; }
        public int PanelPartialAdjustedDaysNotSeatedPaid { get; set; }
        public int Miles { get; set; }
        public int MilesPaid { get; set; }
        public decimal Parking { get; set; }
        public decimal ParkingPaid { get; set; }
        public decimal Meals { get; set; }
        public decimal MealsPaid { get; set; }
        public decimal Lodging { get; set; }
        public decimal LodgingPaid { get; set; }
        public decimal MiscFee { get; set; }
        public decimal MiscFeePaid { get; set; }
        public decimal MilesAmount { get; set; }
        public decimal MilesAmountPaid { get; set; }
        public decimal ServiceAmount { get; set; }
        public decimal ServiceAmountPaid { get; set; }
        public decimal Amount { get; set; }
        public string CalcLog { get; set; }
        public int PerdayTemp0 { get; set; }
        public int PerdayTemp15 { get; set; }
        public int PerdayTemp30 { get; set; }
        public int PerdayTempUse0 { get; set; }
        public int PerdayTempUse15 { get; set; }
        public int PerdayTempUse30 { get; set; }

        // Sums over the counts above, by the names the fee formulas use.
        public int PoolDays { get { return this.PoolFullDays + this.PoolPartialDays; } }
        public int PoolAdjustedDays { get { return this.PoolFullAdjustedDays + this.PoolPartialAdjustedDays; } }
        public int PanelDays { get { return this.PanelFullDays + this.PanelPartialDays; } }
        public int PanelAdjustedDays { get { return this.PanelFullAdjustedDays + this.PanelPartialAdjustedDays; } }
        public int FullDays { get { return this.PoolFullDays + this.PanelFullDays; } }
        public int FullAdjustedDays { get { return this.PoolFullAdjustedDays + this.PanelFullAdjustedDays; } }
        public int PartialDays { get { return this.PoolPartialDays + this.PanelPartialDays; } }
        public int PartialAdjustedDays { get { return this.PoolPartialAdjustedDays + this.PanelPartialAdjustedDays; } }
        public int Days { get { return this.FullDays + this.PartialDays; } }
        public int AdjustedDays { get { return this.FullAdjustedDays + this.PartialAdjustedDays; } }
        public int PanelDaysSeated { get { return this.PanelFullDaysSeated + this.PanelPartialDaysSeated; } }
        public int PanelDaysNotSeated { get { return this.PanelFullDaysNotSeated + this.PanelPartialDaysNotSeated; } }
        public int PanelAdjustedDaysSeated { get { return this.PanelFullAdjustedDaysSeated + this.PanelPartialAdjustedDaysSeated; } }
        public int PanelAdjustedDaysNotSeated { get { return this.PanelFullAdjustedDaysNotSeated + this.PanelPartialAdjustedDaysNotSeated; } }
        public int PoolDaysPaid { get { return this.PoolFullDaysPaid + this.PoolPartialDaysPaid; } }
        public int PoolAdjustedDaysPaid { get { return this.PoolFullAdjustedDaysPaid + this.PoolPartialAdjustedDaysPaid; } }
        public int PanelDaysPaid { get { return this.PanelFullDaysPaid + this.PanelPartialDaysPaid; } }
        public int PanelAdjustedDaysPaid { get { return this.PanelFullAdjustedDaysPaid + this.PanelPartialAdjustedDaysPaid; } }
        public int FullDaysPaid { get { return this.PoolFullDaysPaid + this.PanelFullDaysPaid; } }
        public int FullAdjustedDaysPaid { get { return this.PoolFullAdjustedDaysPaid + this.PanelFullAdjustedDaysPaid; } }
        public int PartialDaysPaid { get { return this.PoolPartialDaysPaid + this.PanelPartialDaysPaid; } }
        public int PartialAdjustedDaysPaid { get { return this.PoolPartialAdjustedDaysPaid + this.PanelPartialAdjustedDaysPaid; } }
        public int DaysPaid { get { return this.FullDaysPaid + this.PartialDaysPaid; } }
        public int AdjustedDaysPaid { get { return this.FullAdjustedDaysPaid + this.PartialAdjustedDaysPaid; } }
        public int PanelDaysSeatedPaid { get { return this.PanelFullDaysSeatedPaid + this.PanelPartialDaysSeatedPaid; } }
        public int PanelDaysNotSeatedPaid { get { return this.PanelFullDaysNotSeatedPaid + this.PanelPartialDaysNotSeatedPaid; } }
        public int PanelAdjustedDaysSeatedPaid { get { return this.PanelFullAdjustedDaysSeatedPaid + this.PanelPartialAdjustedDaysSeatedPaid; } }
        public int PanelAdjustedDaysNotSeatedPaid { get { return this.PanelFullAdjustedDaysNotSeatedPaid + this.PanelPartialAdjustedDaysNotSeatedPaid; } }
        public int OverridePayDays { get { return this.PoolOverridePayDays + this.PanelOverridePayDays; } }
        public int AdjustedOverridePayDays { get { return this.PoolAdjustedOverridePayDays + this.PanelAdjustedOverridePayDays; } }

        /// <summary>
        /// Days paid by the employer: up to EmployeerPaidDays of the juror's days, paid or not,
        /// when the employer pays; otherwise 0.
        /// </summary>
        public int EmployeerTotalPaidDays
        {
            get
            {
                if (!this.EmployeerPaid.GetValueOrDefault()) return 0;
                return Math.Min(this.EmployeerPaidDays.GetValueOrDefault(), this.AdjustedDays + this.AdjustedDaysPaid);
            }
        }

        /// <summary>
        /// Works out the payment with the fee of the pool type (FeeCalculation.PaymentFee, which
        /// keeps the result) and takes its total and log. Without a fee the amount is 0.
        /// </summary>
        public void UpdatePaymentFee(long poolTypeId)
        {
            FeeCalculation.UpdateFee(this, poolTypeId);
            if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.Id == 0)
            {
                this.Amount = 0;
                this.CalcLog = "";
                return;
            }
            IFeeHeader fee = (IFeeHeader)FeeCalculation.PaymentFee;
            this.Amount = fee.TotalAmount;
            this.CalcLog = fee.CalcLog;
        }

        #endregion

        #region Payments

        /// <summary>
        /// The attendance day the check-in screen shows, shared by every pool juror: IsPaid,
        /// OverridePay and CheckoutDatePerDay read and write the juror's row of that day (the row
        /// travels with its day, so they are left out of the XML).
        /// </summary>
        public static PoolAttendance PoolAttendanceForCheckOutDate { get; set; }

        private bool _overridePay;
        private DateTime? _checkoutDatePerDay;

        /// <summary>
        /// Whether the day shown belongs to this juror's pool; the juror's row of that day (null
        /// when the juror has none).
        /// </summary>
        private bool DayShownIsOfThisPool
        {
            get { return PoolAttendanceForCheckOutDate != null && this.PoolId.GetValueOrDefault() > 0 && PoolAttendanceForCheckOutDate.PoolId.GetValueOrDefault() == this.PoolId.GetValueOrDefault(); }
        }

        private PoolAttendanceJuror DayShownAttendanceJuror
        {
            get
            {
                if (!DayShownIsOfThisPool || this.Id == 0) return null;
                return PoolAttendanceForCheckOutDate.PoolAttendanceJurors.FirstOrDefault(t => t.PoolJurorId.GetValueOrDefault() == this.Id);
            }
        }

        /// <summary>
        /// Paid for the day shown: the juror's row of that day is on a payment check, or holds -1
        /// (paid outside the court's payments). Without a day of this pool shown, paid for any day
        /// of the loaded Pool. Always read from the rows; a value set is dropped (clear the row's
        /// check instead).
        /// </summary>
        [IgnoreDataMember]
        public bool IsPaid
        {
            get
            {
                if (DayShownIsOfThisPool)
                {
                    PoolAttendanceJuror row = DayShownAttendanceJuror;
                    return row != null && row.PaymentCheckId.GetValueOrDefault() != 0;
                }
                if (this.Pool == null || this.Id == 0) return false;
                return this.Pool.PoolAttendances.Any(pa => pa.PoolAttendanceJurors.Any(t => t.PoolJurorId.GetValueOrDefault() == this.Id && t.PaymentCheckId.GetValueOrDefault() != 0));
            }
            set { }
        }

        public bool IsNotCheckedInOrIsPaid
        {
            get { return !this.IsCheckedIn || this.IsPaid; }
        }

        /// <summary>
        /// The day shown counts as an override-pay day (its row's OverridePay); kept on the juror
        /// until the juror has a row that day.
        /// </summary>
        [IgnoreDataMember]
        public bool OverridePay
        {
            get
            {
                PoolAttendanceJuror row = DayShownAttendanceJuror;
                return row != null ? row.OverridePay.GetValueOrDefault() : this._overridePay;
            }
            set
            {
                this._overridePay = value;
                PoolAttendanceJuror row = DayShownAttendanceJuror;
                if (row != null) row.OverridePay = value;
            }
        }

        /// <summary>
        /// When the juror left on the day shown (its row's CheckoutDate); setting it also makes it
        /// the juror's last CheckoutDate.
        /// </summary>
        [IgnoreDataMember]
        public DateTime? CheckoutDatePerDay
        {
            get
            {
                PoolAttendanceJuror row = DayShownAttendanceJuror;
                return row != null ? row.CheckoutDate : this._checkoutDatePerDay;
            }
            set
            {
                this._checkoutDatePerDay = value;
                this.CheckoutDate = value;
                PoolAttendanceJuror row = DayShownAttendanceJuror;
                if (row != null) row.CheckoutDate = value;
            }
        }

        /// <summary>
        /// The name a payment is made out to, first name first (the juror's Name_FMLS): "John Allen
        /// Smith Jr".
        /// </summary>
        public string PaymentName
        {
            get { return this.Juror == null ? "" : this.Juror.Name_FMLS.Trim(); }
        }

        /// <summary>
        /// The organisation the juror's pay is donated to (GLNumber.Items by DonatePayToId); "" when
        /// there is none or the list is not loaded.
        /// </summary>
        public string DonateName
        {
            get
            {
                if (this.DonatePayToId.GetValueOrDefault() == 0 || GLNumber.Items == null) return "";
                GLNumber organisation = GLNumber.Items.FirstOrDefault(t => t.Id == this.DonatePayToId.GetValueOrDefault());
                return organisation == null ? "" : organisation.DonationName.NullSafeTrim();
            }
        }

        #endregion

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PoolId
        {
            get { return this._poolId; }
            set { this._poolId = value; this.OnPropertyChanged("PoolId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? JurorId
        {
            get { return this._jurorId; }
            set { this._jurorId = value; this.OnPropertyChanged("JurorId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? EmployeerPaid
        {
            get { return this._employeerPaid; }
            set { this._employeerPaid = value; this.OnPropertyChanged("EmployeerPaid"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? CheckedIn
        {
            get { return this._checkedIn; }
            set { this._checkedIn = value; this.OnPropertyChanged("CheckedIn"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PoolJurorStatusId
        {
            get { return this._poolJurorStatusId; }
            set { this._poolJurorStatusId = value; this.OnPropertyChanged("PoolJurorStatusId"); }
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
        public int? JurorNumber
        {
            get { return this._jurorNumber; }
            set { this._jurorNumber = value; this.OnPropertyChanged("JurorNumber"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? GroupNumber
        {
            get { return this._groupNumber; }
            set { this._groupNumber = value; this.OnPropertyChanged("GroupNumber"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? EmployeerPaidDays
        {
            get { return this._employeerPaidDays; }
            set { this._employeerPaidDays = value; this.OnPropertyChanged("EmployeerPaidDays"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? DonatePay
        {
            get { return this._donatePay; }
            set { this._donatePay = value; this.OnPropertyChanged("DonatePay"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? DonatePayToId
        {
            get { return this._donatePayToId; }
            set { this._donatePayToId = value; this.OnPropertyChanged("DonatePayToId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Active
        {
            get { return this._active; }
            set { this._active = value; this.OnPropertyChanged("Active"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? ReturnedAndQualified
        {
            get { return this._returnedAndQualified; }
            set { this._returnedAndQualified = value; this.OnPropertyChanged("ReturnedAndQualified"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? MovedToPoolId
        {
            get { return this._movedToPoolId; }
            set { this._movedToPoolId = value; this.OnPropertyChanged("MovedToPoolId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? MovedFromPoolId
        {
            get { return this._movedFromPoolId; }
            set { this._movedFromPoolId = value; this.OnPropertyChanged("MovedFromPoolId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Excused
        {
            get { return this._excused; }
            set { this._excused = value; this.OnPropertyChanged("Excused"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? ExcusedNotPaid
        {
            get { return this._excusedNotPaid; }
            set { this._excusedNotPaid = value; this.OnPropertyChanged("ExcusedNotPaid"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExcuseDesc
        {
            get { return this._excuseDesc; }
            set { this._excuseDesc = value; this.OnPropertyChanged("ExcuseDesc"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Resummoned
        {
            get { return this._resummoned; }
            set { this._resummoned = value; this.OnPropertyChanged("Resummoned"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? DoesNotWantToReceivePayment
        {
            get { return this._doesNotWantToReceivePayment; }
            set { this._doesNotWantToReceivePayment = value; this.OnPropertyChanged("DoesNotWantToReceivePayment"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? NotWantedPaymentAmount
        {
            get { return this._notWantedPaymentAmount; }
            set { this._notWantedPaymentAmount = value; this.OnPropertyChanged("NotWantedPaymentAmount"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? OnlineCheckedIn
        {
            get { return this._onlineCheckedIn; }
            set { this._onlineCheckedIn = value; this.OnPropertyChanged("OnlineCheckedIn"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? CheckoutDate
        {
            get { return this._checkoutDate; }
            set { this._checkoutDate = value; this.OnPropertyChanged("CheckoutDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address1
        {
            get { return this._address1; }
            set { this._address1 = value; this.OnPropertyChanged("Address1"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address2
        {
            get { return this._address2; }
            set { this._address2 = value; this.OnPropertyChanged("Address2"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string City
        {
            get { return this._city; }
            set { this._city = value; this.OnPropertyChanged("City"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string State
        {
            get { return this._state; }
            set { this._state = value; this.OnPropertyChanged("State"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Zip
        {
            get { return this._zip; }
            set { this._zip = value; this.OnPropertyChanged("Zip"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? SentToAddressCheck
        {
            get { return this._sentToAddressCheck; }
            set { this._sentToAddressCheck = value; this.OnPropertyChanged("SentToAddressCheck"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? OrigPoolId
        {
            get { return this._origPoolId; }
            set { this._origPoolId = value; this.OnPropertyChanged("OrigPoolId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? SkipFTA
        {
            get { return this._skipFTA; }
            set { this._skipFTA = value; this.OnPropertyChanged("SkipFTA"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? PanelMove
        {
            get { return this._panelMove; }
            set { this._panelMove = value; this.OnPropertyChanged("PanelMove"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MileStatus
        {
            get { return this._mileStatus; }
            set { this._mileStatus = value; this.OnPropertyChanged("MileStatus"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MileXML
        {
            get { return this._mileXML; }
            set { this._mileXML = value; this.OnPropertyChanged("MileXML"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? MilesAway
        {
            get { return this._milesAway; }
            set { this._milesAway = value; this.OnPropertyChanged("MilesAway"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? QuestionnaireReturned
        {
            get { return this._questionnaireReturned; }
            set { this._questionnaireReturned = value; this.OnPropertyChanged("QuestionnaireReturned"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DebitCardID
        {
            get { return this._debitCardID; }
            set { this._debitCardID = value; this.OnPropertyChanged("DebitCardID"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? SkipDigitalPayment
        {
            get { return this._skipDigitalPayment; }
            set { this._skipDigitalPayment = value; this.OnPropertyChanged("SkipDigitalPayment"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Custom1
        {
            get { return this._custom1; }
            set { this._custom1 = value; this.OnPropertyChanged("Custom1"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Custom2
        {
            get { return this._custom2; }
            set { this._custom2 = value; this.OnPropertyChanged("Custom2"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Custom3
        {
            get { return this._custom3; }
            set { this._custom3 = value; this.OnPropertyChanged("Custom3"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual ObservableCollection<QuestionnaireResponse> QuestionnaireResponses { get; set; }

        private bool _skipSaveQuestionnaireResponses;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipSaveQuestionnaireResponses
        {
            get { return _skipSaveQuestionnaireResponses || SkipAllJurorsSaveQuestionnaireResponses; }
            set { _skipSaveQuestionnaireResponses = value; }
        }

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

        private void OnPropertyChanged(string propertyName)
        {
            Dirty = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static PoolJuror LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<PoolJuror>(xml);
        }

        public static PoolJuror LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<PoolJuror>(File.ReadAllText(file));
        }
    }
}
