/*
 * Backs a date-picking dialog configured and answered through GetDateParms: the caller fills the
 * flags, shows the view, then reads Selected, ClearDate and Date after it closes. Success requires
 * a date, Clear asks the caller to clear the date, and Fail closes with neither flag set.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using Telerik.Windows.Controls;

namespace Jury.WPF.ViewModels
{
    public class GetDateViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region Private Variables

        bool _isBusy = false;
        GetDateParms _parms;
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion Private Variables

        #region Constructors

        public GetDateViewModel()
        {
            if (NavigationController.IsInDesignMode == true)
            {
            }
        }

        #endregion Constructors

        #region Properties

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsBusy"));
                }
            }
        }
        public GetDateParms Parms
        {
            get
            {
                return _parms;
            }
            set
            {
                _parms = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Parms"));
                    // DateInputMode depends on Parms.IncludeTime, so it is re-announced whenever
                    // Parms changes.
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("DateInputMode"));
                }
            }
        }
        public InputMode DateInputMode
        {
            get
            {
                // With no Parms yet, the picker falls back to date only.
                if (_parms != null && _parms.IncludeTime)
                    return InputMode.DateTimePicker;
                return InputMode.DatePicker;
            }
        }

        #endregion Properties

        #region Commands

        public ICommand FailCommand
        {
            get
            {
                return new SimpleDelegateCommand(Fail);
            }
        }
        private void Fail()
        {
            NavigationController.CloseGetDateView();
        }

        public ICommand ClearCommand
        {
            get
            {
                return new SimpleDelegateCommand(Clear);
            }
        }
        private void Clear()
        {
            // ClearDate is set instead of Selected, so the caller can tell a clear request from a
            // pick; Date is not changed.
            Parms.ClearDate = true;
            NavigationController.CloseGetDateView();
        }

        public ICommand SuccessCommand
        {
            get
            {
                return new SimpleDelegateCommand(Success);
            }
        }

        private void Success()
        {
            // DateTime.MinValue is the default of an unset DateTime, so it is treated as no date
            // chosen and the dialog stays open.
            if (Parms.Date == DateTime.MinValue)
            {
                _messageBoxService.Show("Please select a Date", "Date Not Selected");
                return;
            }
            Parms.Selected = true;
            IsBusy = true;
            NavigationController.CloseGetDateView();
        }
        /// <summary>
        /// Reads the global AllowPartialDayAttendance setting, independent of
        /// Parms.ShowPartialDays.
        /// </summary>
        public bool ShowPartialDays
        {
            get
            {
                return Singleton.Setting.AllowPartialDayAttendance;
            }
        }
        #endregion Commands
    }

    public class GetDateParms
    {
        public DateTime Date { get; set; }
        public bool Selected { get; set; }
        public bool ShowPartialDays { get; set; }
        public bool PartialDaysChecked { get; set; }
        public bool ShowSeated { get; set; }
        public bool SeatedChecked { get; set; }

        public bool IncludeTime { get; set; }

        public bool ShowClearDate { get; set; }
        public bool ClearDate { get; set; }
        /// <summary>
        /// Inverse of ShowClearDate, exposed as its own property for bindings.
        /// </summary>
        public bool NotShowClearDate { get { return !ShowClearDate; } }
    }
}
