using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    public class PanelJuror : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private long? _panelId;
        private long? _jurorId;
        private long? _panelJurorStatusId;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private int? _seat;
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
        public PanelJuror DBSynch { get; set; }

        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        public PanelJuror Copy()
        {
            var dto = Jury.Domain.DTOs.PanelJurorDTO.GetDTOFromDomainEntity(this);
            return Jury.Domain.DTOs.PanelJurorDTO.GetDomainEntityFromDTO(dto);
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

        public static void UpdateDomainEntity(PanelJuror source, PanelJuror destination)
        {
            destination.Id = source.Id;
            destination.PanelId = source.PanelId;
            destination.JurorId = source.JurorId;
            destination.PanelJurorStatusId = source.PanelJurorStatusId;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.Seat = source.Seat;
        }

        public PanelJuror()
        {
            InstanceID = Guid.NewGuid();
            this.QuestionnaireResponses = new ObservableCollection<QuestionnaireResponse>();
        }

        public static PanelJuror CreateNew()
        {
            var newObject = new PanelJuror();
            return newObject;
        }

        /// <summary>
        /// The juror's status from the shared PanelJurorStatus.Items list, or null when there is
        /// no status, the list is not loaded or the id is not in it.
        /// </summary>
        private PanelJurorStatus Status
        {
            get
            {
                if (this.PanelJurorStatusId.GetValueOrDefault() == 0 || PanelJurorStatus.Items == null) return null;
                return PanelJurorStatus.Items.FirstOrDefault(t => t.Id == this.PanelJurorStatusId.GetValueOrDefault());
            }
        }

        private string StatusProgramControl
        {
            get { return this.Status == null ? "" : this.Status.ProgramControl.CompareValue(); }
        }

        /// <summary>
        /// Seated or seated as an alternate (ProgramControl SEATED or SEATED (ALTERNATE)).
        /// </summary>
        public bool IsSeated
        {
            get { return this.StatusProgramControl == "seated" || this.StatusProgramControl == "seated (alternate)"; }
        }

        /// <summary>
        /// Drawn and waiting for a decision (ProgramControl PENDING).
        /// </summary>
        public bool IsPending
        {
            get { return this.StatusProgramControl == "pending"; }
        }

        public bool StatusNotSet
        {
            get { return this.PanelJurorStatusId.GetValueOrDefault() == 0; }
        }

        /// <summary>
        /// False only for the statuses that release the juror from the panel: challenged for
        /// cause, excused, excused post summons, not seated and peremptory challenged.
        /// </summary>
        public bool NotDismissed
        {
            get
            {
                switch (this.StatusProgramControl)
                {
                    case "challengedforcause":
                    case "excused":
                    case "excusedpostsummons":
                    case "notseated":
                    case "peremptorychallenged":
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// The juror (by JurorId).
        /// </summary>
        public virtual Juror Juror { get; set; }

        /// <summary>
        /// The parent panel (by PanelId). Left out of the XML so a panel graph has no cycle.
        /// </summary>
        [IgnoreDataMember]
        public virtual Panel Panel { get; set; }

        /// <summary>
        /// The pool juror does not want to receive payment (PoolJuror.DoesNotWantToReceivePayment),
        /// copied here for the panel screens.
        /// </summary>
        public bool WaivePay { get; set; }

        #region From the pool
        private long _poolID;
        private long _poolJurorID;

        /// <summary>
        /// The pool and the pool juror row of the juror, set by Panel.SetPoolNumbersOnJurors.
        /// </summary>
        public long PoolID
        {
            get { return _poolID; }
        }

        public long PoolJurorID
        {
            get { return _poolJurorID; }
        }

        /// <summary>
        /// Copies of the pool row's Active, DebitCardID and QuestionnaireReturned, for the screens;
        /// a screen that changes the pool row sets them too.
        /// </summary>
        public bool ActiveInPool { get; set; }
        public string DebitCardID { get; set; }
        public bool QuestionnaireReturned { get; set; }

        /// <summary>
        /// Where else the juror serves, e.g. "Panel: 40 (SEATED)", as PoolJuror.JurorStatus.
        /// </summary>
        public string JurorStatus { get; set; }

        /// <summary>
        /// Checked in to the pool on the day of the panel attendance being filled
        /// (Panel.UpdateCheckedInStatus).
        /// </summary>
        public bool IsCheckedId { get; set; }

        /// <summary>
        /// The pool row's excused flags, copied by Panel.UpdateExcuseStatusFromPool.
        /// </summary>
        internal bool ExcusedInPool;
        internal bool ExcusedNotPaidInPool;

        internal void SetPoolNumbers(Pool pool, PoolJuror poolJuror)
        {
            _poolID = pool.Id;
            _poolJurorID = poolJuror == null ? 0 : poolJuror.Id;
            this.ActiveInPool = poolJuror != null && poolJuror.Active.GetValueOrDefault();
            this.DebitCardID = poolJuror == null ? null : poolJuror.DebitCardID;
            this.QuestionnaireReturned = poolJuror != null && poolJuror.QuestionnaireReturned.GetValueOrDefault();
            this.OnPoolNumbersChanged();
        }

        /// <summary>
        /// Raises the events of the values taken from the pool without setting Dirty.
        /// </summary>
        public void OnPoolNumbersChanged()
        {
            if (PropertyChanged != null)
            {
                foreach (string name in new[] { "PoolID", "PoolJurorID", "ActiveInPool", "DebitCardID", "QuestionnaireReturned" })
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
                }
            }
        }
        #endregion

        /// <summary>
        /// The first panel in JurorStatus on which the juror is seated; 0 for none.
        /// </summary>
        public long GetFirstSeatedPanelID()
        {
            return PoolJuror.GetFirstIdInStatus(this.JurorStatus, "Panel", true);
        }

        /// <summary>
        /// Gives the juror's unpaid attendance rows of the panel the juror's seated state.
        /// </summary>
        public void SynchSeatedStatusToAttendance()
        {
            if (this.Panel == null) return;
            bool seated = this.IsSeated;
            foreach (PanelAttendance panelAttendance in this.Panel.PanelAttendances)
            {
                foreach (PanelAttendanceJuror row in panelAttendance.PanelAttendanceJurors.Where(t => t.PanelJurorId.GetValueOrDefault() == this.Id && !t.IsPaid))
                {
                    if (row.Seated != seated) row.Seated = seated;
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
        public long? PanelId
        {
            get { return this._panelId; }
            set { this._panelId = value; this.OnPropertyChanged("PanelId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? JurorId
        {
            get { return this._jurorId; }
            set { this._jurorId = value; this.OnPropertyChanged("JurorId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PanelJurorStatusId
        {
            get { return this._panelJurorStatusId; }
            set { this._panelJurorStatusId = value; this.OnPropertyChanged("PanelJurorStatusId"); }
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
        public int? Seat
        {
            get { return this._seat; }
            set { this._seat = value; this.OnPropertyChanged("Seat"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual ObservableCollection<QuestionnaireResponse> QuestionnaireResponses { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipSaveQuestionnaireResponses { get; set; }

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

        public static PanelJuror LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<PanelJuror>(xml);
        }

        public static PanelJuror LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<PanelJuror>(File.ReadAllText(file));
        }
    }
}
