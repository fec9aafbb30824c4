/*
 * Backs a dialog where the user chooses one pool from a list passed in through a parameter object,
 * which also carries the result back. Assigning Parms preselects the pool whose Id equals
 * CurrentId. Success requires a selected pool, sets Parms.Selected and closes the view. Fail
 * closes it without touching Parms.
 */
using System.ComponentModel;
using Jury.Domain.Entities;
using Jury.WPF.Utility;
using System.Windows.Input;
using System.Windows.Controls;
using NavigationController = Jury.WPF.Views.NavigationController;

namespace Jury.WPF.ViewModels
{
    public class SelectMasterPoolViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region Fields

        private bool _isBusy;
        private SelectMasterPoolParms _parms;

        #endregion

        #region Constructors
        public SelectMasterPoolViewModel()
        {
        }
        #endregion

        #region Properties

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                _isBusy = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }

        public SelectMasterPoolParms Parms
        {
            get => _parms;
            set
            {
                _parms = value;
                // Populate current selection
                if (_parms != null && _parms.CurrentId > 0 && _parms.Pools != null && _parms.Pools.Count > 0)
                {
                    // Preselection runs only when CurrentId is positive and Pools is non-empty.
                    // With no matching Id, SelectedPool keeps whatever it already held.
                    foreach (var pool in _parms.Pools)
                    {
                        if (pool.Id == _parms.CurrentId)
                        {
                            _parms.SelectedPool = pool;
                            break;
                        }
                    }
                }

                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Parms"));

            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each read of the property builds a new command object.
        /// </summary>
        public ICommand FailCommand => new SimpleDelegateCommand(Fail);
        private void Fail()
        {
            NavigationController.CloseSelectMasterPoolView();
        }

        public ICommand SuccessCommand => new SimpleDelegateCommand(Success);
        private void Success()
        {
            // Without a selection the dialog stays open and Selected is unchanged.
            if (Parms.SelectedPool == null)
            {
                _messageBoxService.Show("Please select a Pool", "Pool Not Selected");
                return;
            }

            // Only this path sets Selected, so it separates a confirmed choice from a close
            // through Fail.
            Parms.Selected = true;

            IsBusy = true;
            NavigationController.CloseSelectMasterPoolView();
        }

        #endregion

    }

    /// <summary>
    /// The caller fills Pools and CurrentId; the view model fills SelectedPool and Selected.
    /// </summary>
    public class SelectMasterPoolParms
    {

        public Pool SelectedPool { get; set; }
        public long CurrentId { get; set; }
        public bool Selected { get; set; }
        public System.Collections.Generic.List<Pool> Pools { get; set; }
    }
}
