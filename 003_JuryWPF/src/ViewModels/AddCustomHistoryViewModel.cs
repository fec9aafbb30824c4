/*
 * Collects an activity and a notes description for a custom history entry through the shared
 * AddCustomHistoryParms object. Success checks both fields, sets Selected to true and closes the
 * view. Fail closes without setting Selected, so a dismissed dialog leaves it at false.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.WPF.ClientServices;
using Jury.WPF.Utility;
using Jury.WPF.Views;

namespace Jury.WPF.ViewModels
{
    public class AddCustomHistoryViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region declarations
        private AddCustomHistoryParms _parms;
        #endregion

        #region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region public properties
        /// <summary>
        /// Raises PropertyChanged only when the whole Parms object is replaced; edits to Activity
        /// or Description inside it raise nothing here.
        /// </summary>
        public AddCustomHistoryParms Parms { get { return _parms; } set { _parms = value; if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("Parms")); } } }
        #endregion
        #region commands

        #region SuccessCommand
        public ICommand SuccessCommand
        {
            get
            {
                // Each read of the property builds a new DelegateCommand that wraps Success.
                return new DelegateCommand(Success);
            }
        }

        /// <summary>
        /// Stops at the first empty field, so if both are empty only the activity message shows and
        /// the view stays open.
        /// </summary>
        private void Success()
        {
			if (Parms.Activity.IsEmpty())
			{
				_messageBoxService.Show("Activity Not Filled Out", "Missing Field", MessageboxService.GenericMessageBoxButton.Ok, AddCustomHistoryView.GetInstance());
				return;
			}

			if (Parms.Description.IsEmpty())
			{
				_messageBoxService.Show("Notes Not Filled Out", "Missing Field", MessageboxService.GenericMessageBoxButton.Ok, AddCustomHistoryView.GetInstance());
				return;
			}
			// Selected is set only after both checks pass, and before the view closes.
			Parms.Selected = true;

            NavigationController.CloseAddCustomHistoryView();
        }
        #endregion

        #region FailCommand
        public ICommand FailCommand
        {
            get
            {
                return new DelegateCommand(Fail);
            }
        }

        /// <summary>
        /// Closes the view and leaves Parms as it was.
        /// </summary>
        public void Fail()
        {
            NavigationController.CloseAddCustomHistoryView();
        }
        #endregion

        #endregion
    }

    public class AddCustomHistoryParms
    {
        public string Activity { get; set; }
        public string Description { get; set; }
        public bool Selected { get; set; }
    }
}
