/*
 * Backs a dialog that confirms a juror selection held in a caller-supplied
 * SelectJurorsForAttendanceParms. Success checks that the selection list for each active mode,
 * panel or pool, is non-empty, then marks Parms.Selected, sets IsBusy and closes. Fail closes
 * without touching Parms. PanelJurorStatuses offers the shared status list sorted by description.
 */
using Jury.Domain.DTOs;
using Jury.Domain.Entities;
using Jury.WPF.Utility;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace Jury.WPF.ViewModels
{
    public class SelectJurorsForAttendanceViewModel : ViewModelBase, INotifyPropertyChanged
    {

        private bool _isBusy;
        private SelectJurorsForAttendanceParms _parms;
        private ObservableCollection<PanelJurorStatus> _panelJurorStatus;

        public SelectJurorsForAttendanceViewModel()
        {
            bool designMode = NavigationController.IsInDesignMode;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsBusy
        {
            set
            {
                _isBusy = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
                }
            }
            get
            {
                return _isBusy;
            }
        }

        public SelectJurorsForAttendanceParms Parms
        {
            set
            {
                _parms = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
                }
            }
            get
            {
                return _parms;
            }
        }

        /// <summary>
        /// Built once from the shared singleton list and cached; there is no setter, so the list is
        /// never replaced.
        /// </summary>
        public ObservableCollection<PanelJurorStatus> PanelJurorStatuses
        {
            get
            {
                if (_panelJurorStatus == null)
                {
                    _panelJurorStatus = new ObservableCollection<PanelJurorStatus>(Singleton.PanelJurorStatuses.OrderBy(t => t.Description));
                }

                return _panelJurorStatus;
            }
        }

        public ICommand FailCommand
        {
            get
            {
                return new SimpleDelegateCommand(Fail);
            }
        }

        /// <summary>
        /// Does not set Parms.Selected, which is how a cancel differs from a confirmed selection.
        /// </summary>
        private void Fail()
        {
            NavigationController.CloseSelectJurorsForAttendanceView();
        }

        public ICommand SuccessCommand
        {
            get
            {
                return new SimpleDelegateCommand(Success);
            }
        }

        /// <summary>
        /// The panel and pool checks are independent, so if both modes are on, both lists need at
        /// least one juror. Either empty list shows the message and returns without setting
        /// Selected. Parms must be set before this runs.
        /// </summary>
        private void Success()
        {
            if (Parms.PanelMode)
            {
                if ((Parms.SelectedPanelJurors == null) || Parms.SelectedPanelJurors.Count == 0)
                {
                    _messageBoxService.Show("Please select at least one juror", "Juror(s) Not Selected");
                    return;
                }
            }

            if (Parms.PoolMode)
            {
                if ((Parms.SelectedPoolJurors == null) || Parms.SelectedPoolJurors.Count == 0)
                {
                    _messageBoxService.Show("Please select at least one juror", "Juror(s) Not Selected");
                    return;
                }
            }

            Parms.Selected = true;
            IsBusy = true;
            NavigationController.CloseSelectJurorsForAttendanceView();
        }
       
    }
}
