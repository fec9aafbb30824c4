/*
 * Backs a dialog that edits a juror's dates as one string carried in EditDatesParms: the caller
 * sets Parms, shows the view, and after it closes reads Edited to know whether Dates holds
 * accepted input. Success validates the string with Juror.AreDatesValid and only then flags the
 * edit and closes; Fail closes without touching the flags.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.WPF.Utility;

namespace Jury.WPF.ViewModels
{
    public class EditDatesViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region Private Variables

        bool _isBusy = false;

        public event PropertyChangedEventHandler PropertyChanged;

        EditDatesParms _parms;

        #endregion Private Variables

        #region Constructors

        public EditDatesViewModel()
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
        public EditDatesParms Parms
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
            NavigationController.CloseEditDatesView();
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
            // AreDatesValid returns an error message; a non-empty message is shown and the dialog
            // stays open so the user can correct the text.
            string errMsg = Juror.AreDatesValid(Parms.Dates);
            if (!errMsg.IsEmpty())
            {
                _messageBoxService.Show(errMsg, "Invalid Dates");
                return;
            }
            // Edited is set before closing because the caller reads it once the view is gone.
            Parms.Edited = true;
            IsBusy = true;
            NavigationController.CloseEditDatesView();
        }
        #endregion Commands
    }

    /// <summary>
    /// Input and output of the dialog: Dates is edited in place, and Edited stays false unless
    /// Success accepted the dates.
    /// </summary>
    public class EditDatesParms
    {
        public string Dates {get;set;}
        public bool Edited{get;set;}
    }
}
