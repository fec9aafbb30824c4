/*
 * Supplies the extra panel fields dialog with its Panel and Pool through Parms, and picks the date
 * picker mode from a global setting.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.WPF.Utility;
using Telerik.Windows.Controls;


namespace Jury.WPF.ViewModels
{
    class ExtraPanelFieldsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region Private Members

        public event PropertyChangedEventHandler PropertyChanged;
        ExtraPanelFieldsParms _parms;

        #endregion Private Members

        #region Public Properties

        public ExtraPanelFieldsParms Parms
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
                }
            }
        }
        /// <summary>
        /// Computed from Singleton.Setting on every read: IncludeTimeOnPanelDates selects a
        /// date-and-time picker, otherwise date only; no notification is raised if the setting
        /// changes.
        /// </summary>
        public InputMode DateInputMode
        {
          get
            {
                if (Singleton.Setting.IncludeTimeOnPanelDates)
                    return InputMode.DateTimePicker;
                return InputMode.DatePicker;
            }
        }
        #endregion Public Properties
    }

    /// <summary>
    /// Holds the panel and pool the dialog edits; the view model only stores it and announces its
    /// replacement.
    /// </summary>
    public class ExtraPanelFieldsParms
    {
        public Domain.Entities.Panel Panel {get;set;}
        public Domain.Entities.Pool Pool { get; set; }
    }

}
