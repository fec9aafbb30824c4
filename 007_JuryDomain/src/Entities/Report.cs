using System;
using System.Collections.ObjectModel;
using System.IO;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// A report definition with its parameters.
    /// Every property setter that raises PropertyChanged also sets Dirty; only ClearDirty resets it.
    /// </summary>
    public class Report : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private string _code;
        private string _description;
        private string _reportType;
        private string _reportText;
        private string _reportGroup;
        private string _rightName;
        private string _programControl;
        private bool? _active;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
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
        public Report DBSynch { get; set; }

        /// <summary>
        /// The snapshot is a separate instance, taken through the DTO.
        /// </summary>
        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        /// <summary>
        /// Deep copy through the DTO: the stored columns and the ReportParameters items (as new objects).
        /// </summary>
        public Report Copy()
        {
            var dto = Jury.Domain.DTOs.ReportDTO.GetDTOFromDomainEntity(this);

            var clone = Jury.Domain.DTOs.ReportDTO.GetDomainEntityFromDTO(dto);

            return clone;
        }

        /// <summary>
        /// An empty string means unknown name, indexer, null value, or a failure while reading.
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
        /// The value is assigned as given, with no type conversion; a failure leaves the property
        /// unchanged.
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

                prop.SetValue(this,value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// ReallyDirty goes back to null, its unset state, not to false.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies the stored columns only; collections, InstanceID, DBSynch and the flags stay as they are.
        /// </summary>
        public static void UpdateDomainEntity(Report source, Report destination)
        {
            destination.Id = source.Id;
            destination.Code = source.Code;
            destination.Description = source.Description;
            destination.ReportType = source.ReportType;
            destination.ReportText = source.ReportText;
            destination.ReportGroup = source.ReportGroup;
            destination.RightName = source.RightName;
            destination.ProgramControl = source.ProgramControl;
            destination.Active = source.Active;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
        }

        public Report()
        {
            InstanceID = Guid.NewGuid();
            ReportParameters = new ObservableCollection<ReportParameter>();
        }

        /// <summary>
        /// Limits the report to one juror when above 0: the runner adds "j.Id = ..." to the
        /// report's where clause. Not a stored column.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long FilterReportByJurorID { get; set; }

        private ReportParameter GetParameter(string name)
        {
            return this.ReportParameters.FirstOrDefault(t => t.Parameter.CompareValue() == name);
        }

        private bool HasParameter(string name)
        {
            return GetParameter(name) != null;
        }

        /// <summary>
        /// Whether the report has the parameter and a value is given for it.
        /// </summary>
        private bool ParameterIsSet(string name)
        {
            var parameter = GetParameter(name);
            return parameter != null && parameter.HasValue;
        }

        /// <summary>
        /// The parameter's value, trimmed; empty when the report has no such parameter.
        /// </summary>
        private string GetParameterValue(string name)
        {
            var parameter = GetParameter(name);
            return parameter == null ? "" : parameter.ParamValue.NullSafeTrim();
        }

        /// <summary>
        /// The parameter's value as an id; 0 when the report has no such parameter or the value is
        /// not one number.
        /// </summary>
        private long GetParameterId(string name)
        {
            long value = 0;
            long.TryParse(GetParameterValue(name), out value);
            return value;
        }

        /// <summary>
        /// The payment batch the report runs for: the value of its "paymentid" parameter, or 0
        /// when it has none or the value is not a number.
        /// </summary>
        public long PaymentParameter
        {
            get { return GetParameterId("paymentid"); }
        }

        public bool HasPaymentParameter { get { return HasParameter("paymentid"); } }

        public bool PaymentParameterSet { get { return ParameterIsSet("paymentid"); } }

        /// <summary>
        /// The pool the report runs for (its "poolid" parameter); setting it fills that parameter,
        /// when the report has one. Not serialized: the parameter carries the value.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        [System.Xml.Serialization.XmlIgnore]
        public long PoolParameter
        {
            get { return GetParameterId("poolid"); }
            set
            {
                var parameter = GetParameter("poolid");
                if (parameter != null) parameter.ParamValue = value.ToString();
            }
        }

        public bool HasPoolParameter { get { return HasParameter("poolid"); } }

        public bool PoolParameterSet { get { return ParameterIsSet("poolid"); } }

        public long PanelParameter { get { return GetParameterId("panelid"); } }

        public bool HasPanelParameter { get { return HasParameter("panelid"); } }

        public bool PanelParameterSet { get { return ParameterIsSet("panelid"); } }

        /// <summary>
        /// The one juror the report runs for; 0 when its "jurorid" parameter is empty or holds a
        /// list of jurors.
        /// </summary>
        public long JurorParameter { get { return GetParameterId("jurorid"); } }

        /// <summary>
        /// Reports with a "jurorid" parameter can be run for the jurors selected on a screen.
        /// </summary>
        public bool HasJurorParameter { get { return HasParameter("jurorid"); } }

        public bool JurorParameterSet { get { return ParameterIsSet("jurorid"); } }

        /// <summary>
        /// The jurors given to this run in the "jurorid" parameter: one id, or the comma list the
        /// screens pass for their selected jurors (the runner turns it into "IN (...)"). Empty when
        /// none is given.
        /// </summary>
        public string MemoryJurorIds { get { return GetParameterValue("jurorid"); } }

        public string EmailSubjectParameter { get { return GetParameterValue("emailsubject"); } }

        public bool EmailSubjectParameterSet { get { return ParameterIsSet("emailsubject"); } }

        public string EmailBodyParameter { get { return GetParameterValue("emailbody"); } }

        public bool EmailBodyParameterSet { get { return ParameterIsSet("emailbody"); } }

        public string TextMessageParameter { get { return GetParameterValue("textmessage"); } }

        public bool TextMessageParameterSet { get { return ParameterIsSet("textmessage"); } }

        /// <summary>The folder a search report's rows are exported to (its "exportpath" parameter).</summary>
        public string ExportPathParameter { get { return GetParameterValue("exportpath"); } }

        /// <summary>The file name, without extension, for the export (its "exportfile" parameter).</summary>
        public string ExportFileParameter { get { return GetParameterValue("exportfile"); } }

        /// <summary>
        /// Whether the report can run: every required parameter has a value (a signature
        /// parameter is marked as set when signed).
        /// </summary>
        public bool ParametersAreSet
        {
            get { return this.ReportParameters.All(t => !t.Required.GetValueOrDefault() || t.HasValue); }
        }

        /// <summary>
        /// What the report's "Select" picks: the first of payment batch, panel, pool and juror
        /// that it has a parameter for, None when it has none of them.
        /// </summary>
        public ReportParamType ReportParamType
        {
            get
            {
                foreach (var type in new[] { Entities.ReportParamType.Payment, Entities.ReportParamType.Panel, Entities.ReportParamType.Pool, Entities.ReportParamType.Juror })
                {
                    if (this.ReportParameters.Any(t => t.ReportParamType == type)) return type;
                }
                return Entities.ReportParamType.None;
            }
        }

        /// <summary>
        /// Tells the parameter lists to filter the parameters again (ReportParameter.Visible).
        /// </summary>
        public void RaiseParamsVisible()
        {
            foreach (var parameter in this.ReportParameters) parameter.RaiseVisible();
        }

        /// <summary>
        /// The screen a report belongs to, from ReportGroup: its print menu lists the report.
        /// </summary>
        private bool IsGroup(string group)
        {
            return this.ReportGroup.CompareValue() == group;
        }

        public bool IsAttendanceGroup { get { return IsGroup("attendance"); } }

        public bool IsCashGroup { get { return IsGroup("cash"); } }

        public bool IsCheckInGroup { get { return IsGroup("checkin"); } }

        public bool IsCloseOutGroup { get { return IsGroup("closeout"); } }

        public bool IsJurorGroup { get { return IsGroup("juror"); } }

        public bool IsOutstandingPoolPaymentGroup { get { return IsGroup("outstandingpoolpayment"); } }

        public bool IsPanelGroup { get { return IsGroup("panel"); } }

        public bool IsPaymentGroup { get { return IsGroup("payment"); } }

        public bool IsPoolGroup { get { return IsGroup("pool"); } }

        /// <summary>
        /// The description without its heading: only the text after the first colon, so
        /// "Letters: Summons" gives "Summons". A description without a colon is kept whole.
        /// </summary>
        public string SimpleDescription
        {
            get
            {
                string description = this.Description.NullSafeTrim();
                int colon = description.IndexOf(":");
                return colon < 0 ? description : description.Substring(colon + 1).NullSafeTrim();
            }
        }

        /// <summary>
        /// Code and Description as one label: "R1 - Roster".
        /// </summary>
        public string CodeAndDescription
        {
            get { return this.Code + " - " + this.Description; }
        }

        /// <summary>
        /// The file name an exported report is saved under: its Code, with each character
        /// Windows forbids in file names made an underscore.
        /// </summary>
        public string FileSafeDescription
        {
            get { return FileSafe(this.Code); }
        }

        /// <summary>
        /// SimpleDescription made safe as a file name, e.g. for the PDF attached to an e-mail.
        /// </summary>
        public string SimpleFileSafeDescription
        {
            get { return FileSafe(this.SimpleDescription); }
        }

        private static string FileSafe(string value)
        {
            return new DTOs.FeeDTO { Code = value ?? "" }.FileSafeDescription;
        }

        private bool _selected;

        /// <summary>
        /// Ticked in the export list. Not a stored column; setting it raises PropertyChanged but
        /// does not mark the report Dirty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
            }
        }

        /// <summary>
        /// A copy that saves as a new report with copies of the parameters: every Id and ReportId
        /// is cleared.
        /// </summary>
        public Report CopyWithoutIDs()
        {
            var clone = Copy();
            clone.Id = 0;
            foreach (var parameter in clone.ReportParameters)
            {
                parameter.Id = 0;
                parameter.ReportId = 0;
            }
            return clone;
        }

        /// <summary>
        /// Marks the report Dirty and raises PropertyChanged for ReportText, so the report text
        /// editor's change is written by the next save.
        /// </summary>
        public void OnReportTextChange()
        {
            this.OnPropertyChanged("ReportText");
        }

        /// <summary>
        /// Search reports have no layout file; their rows are shown in a grid.
        /// </summary>
        public bool IsSearchGridReport()
        {
            return this.ReportType.CompareValue() == "search";
        }

        public bool IsCrystalReport()
        {
            return this.ReportType.CompareValue() == "crystal";
        }

        public bool IsSSRS()
        {
            return this.ReportType.CompareValue() == "ssrs";
        }

        /// <summary>
        /// Extension of the report's layout file: "rpt" for Crystal, "rdlc" for SSRS (rendered
        /// locally), and "" for reports without a file (Search).
        /// </summary>
        public string GetReportExtension()
        {
            if (IsCrystalReport()) return "rpt";
            if (IsSSRS()) return "rdlc";
            return "";
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code
        {
            get { return this._code; }
            set { this._code = value; this.OnPropertyChanged("Code"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get { return this._description; }
            set { this._description = value; this.OnPropertyChanged("Description"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReportType
        {
            get { return this._reportType; }
            set { this._reportType = value; this.OnPropertyChanged("ReportType"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReportText
        {
            get { return this._reportText; }
            set { this._reportText = value; this.OnPropertyChanged("ReportText"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReportGroup
        {
            get { return this._reportGroup; }
            set { this._reportGroup = value; this.OnPropertyChanged("ReportGroup"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RightName
        {
            get { return this._rightName; }
            set { this._rightName = value; this.OnPropertyChanged("RightName"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProgramControl
        {
            get { return this._programControl; }
            set { this._programControl = value; this.OnPropertyChanged("ProgramControl"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Active
        {
            get { return this._active; }
            set { this._active = value; this.OnPropertyChanged("Active"); }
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
        public virtual ObservableCollection<ReportParameter> ReportParameters { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipSaveReportParameters { get; set; }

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
            // Dirty is set before the event, so handlers already see it.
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

        /// <summary>
        /// Writes to a temp file, then copies it over the target, replacing a file already there.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static Report LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<Report>(xml);
        }

        public static Report LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<Report>(File.ReadAllText(file));
        }
    }
}
