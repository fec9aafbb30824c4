/*
 * Shows a pool attendance or a panel attendance through one set of properties, so both kinds can
 * sit in one list. Each derived property checks the pool-side record first, then the panel-side
 * record, and falls back to false, 0, null or an empty string when neither is set. Those derived
 * properties have empty setters, so assigning to them changes nothing. Only the four wrapper
 * properties change what the view reports. ToString joins the type label, the date and the paid
 * flag into one display line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// View over one attendance: either a pool juror with its pool attendance, or a panel juror
    /// with its panel attendance. The constructors never set both pairs. The parameterless
    /// constructor wraps nothing, so every property returns its default. The wrapped records are
    /// what it carries on the wire.
    /// </summary>
    public class CommonAttendance
        : INotifyPropertyChanged
    {
        /// <summary>
        /// The juror fields decide which kind this is, and the attendance fields supply the date
        /// and the pool or panel id. The wrapper properties below let the two be set independently.
        /// </summary>
        PoolAttendanceJuror _poolAttendanceJuror = null;
        PanelAttendanceJuror _panelAttendanceJuror = null;
        PoolAttendance _poolAttendance = null;
        PanelAttendance _panelAttendance = null;

        public Guid InstanceID { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public CommonAttendance() { InstanceID = Guid.NewGuid(); }

        public CommonAttendance(PoolAttendanceJuror juror, PoolAttendance poolAttendance) 
        {
            InstanceID = Guid.NewGuid();
            _poolAttendanceJuror = juror; 
            _poolAttendance = poolAttendance; 
        }

        public CommonAttendance(PanelAttendanceJuror juror, PanelAttendance panelAttendance)
        {
            InstanceID = Guid.NewGuid();
            _panelAttendanceJuror = juror;
            _panelAttendance = panelAttendance;
        }

        public override string ToString()
        {
            // Example: a paid pool attendance whose PoolId is 12 prints "Pool ID 12", three
            // spaces, the date as month/day/year and then " PAID". With no date, the default
            // DateTime is formatted.
            return this.AttendanceType + "   " + this.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy") + (this.IsPaid ? " PAID" : "");
        }

        /// <summary>
        /// The kind is judged by the juror record alone. A wrapper holding only a PoolAttendance
        /// reports neither kind, though AttendanceDate and PoolId still read it.
        /// </summary>
        public bool IsPoolAttendance { get { if (_poolAttendanceJuror != null) { return true; } return false; } }
        public bool IsPanelAttendance { get { if (_panelAttendanceJuror != null) { return true; } return false; } }

        public PoolAttendanceJuror PoolAttendJuror { get { return _poolAttendanceJuror; } set { _poolAttendanceJuror = value; } }
        public PoolAttendance PoolAttend { get { return _poolAttendance; } set { _poolAttendance = value; } }
        public PanelAttendanceJuror PanelAttendJuror { get { return _panelAttendanceJuror; } set { _panelAttendanceJuror = value; } }
        public PanelAttendance PanelAttend { get { return _panelAttendance; } set { _panelAttendance = value; } }

        /// <summary>
        /// If both sides are set through the wrapper properties, the pool side wins here and in
        /// every juror-based property below.
        /// </summary>
        public DateTime? AttendanceDate { get { if (_poolAttendance != null) { return _poolAttendance.AttendanceDate; } if (_panelAttendance != null) { return _panelAttendance.AttendanceDate; } return null; } set { } }
        /// <summary>
        /// A null PartialDay, OverridePay or Miles on the juror record reads as false or 0, so
        /// "unset" and "false" look the same to callers.
        /// </summary>
        public bool PartialDay { get { if (_poolAttendanceJuror != null) { return _poolAttendanceJuror.PartialDay.GetValueOrDefault(); } if (_panelAttendanceJuror != null) { return _panelAttendanceJuror.PartialDay.GetValueOrDefault(); } return false; } set { } }
        public bool OverridePay { get { if (_poolAttendanceJuror != null) { return _poolAttendanceJuror.OverridePay.GetValueOrDefault(); } if (_panelAttendanceJuror != null) { return _panelAttendanceJuror.OverridePay.GetValueOrDefault(); } return false; } set { } }
        public bool IsPaid { get { if (_poolAttendanceJuror != null) { return _poolAttendanceJuror.IsPaid; } if (_panelAttendanceJuror != null) { return _panelAttendanceJuror.IsPaid; } return false; } set { } }
        /// <summary>
        /// Returns 0 when no juror record is wrapped.
        /// </summary>
        public long AttendJurorID { get { if (_poolAttendanceJuror != null) { return _poolAttendanceJuror.Id; } if (_panelAttendanceJuror != null) { return _panelAttendanceJuror.Id; } return 0; } set { } }
        public int Miles { get { if (_poolAttendanceJuror != null) { return _poolAttendanceJuror.Miles.GetValueOrDefault(); } if (_panelAttendanceJuror != null) { return _panelAttendanceJuror.Miles.GetValueOrDefault(); } return 0; } set { } }
        /// <summary>
        /// Only panel jurors carry Seated, so a pool attendance always reads false.
        /// </summary>
        public bool Seated { get { if (_panelAttendanceJuror != null) { return _panelAttendanceJuror.Seated.GetValueOrDefault(); } return false; } set { } }

        /// <summary>
        /// Example: PanelId 7 gives "Panel ID 7", and a null PanelId gives "Panel ID 0".
        /// </summary>
        public string AttendanceType { get { if (_poolAttendance != null) { return "Pool ID " + _poolAttendance.PoolId.GetValueOrDefault().ToString(); } if (_panelAttendance != null) { return "Panel ID " + _panelAttendance.PanelId.GetValueOrDefault().ToString(); } return ""; } set { } }

        /// <summary>
        /// PoolId and PanelId read the attendance record, not the juror, and return 0 when that
        /// record is absent.
        /// </summary>
        public long PoolId { get { if (_poolAttendance != null) { return _poolAttendance.PoolId.GetValueOrDefault(); } return 0; } set { } }
        public long PanelId { get { if (_panelAttendance != null) { return _panelAttendance.PanelId.GetValueOrDefault(); } return 0; } set { } }
    }
}
