/*
 * Asks how many jurors to add, using an AddJurorsParms object. Success refuses a count of zero or
 * less. Otherwise it sets Selected to true, sets IsBusy and closes the view. Fail closes without
 * setting Selected. The parms also carry a fill-in-gaps choice and switches that show that option
 * and the count of available jurors.
 */
using System.ComponentModel;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices;
using Jury.WPF.Utility;
using Jury.WPF.Views;

namespace Jury.WPF.ViewModels
{
    public class AddJurorsViewModel : ViewModelBase, INotifyPropertyChanged
    {
		public AddJurorsViewModel()
		{
			
			var mModeDesign = NavigationController.IsInDesignMode;
		}

		#region declarations
		private bool _isBusy;
		private AddJurorsParms _parms;
		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region public properties

		/// <summary>
		/// Raises PropertyChanged so bindings on IsBusy update.
		/// </summary>
		public bool IsBusy { get { return _isBusy; } set { _isBusy = value; if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("IsBusy")); } } }
		public AddJurorsParms Parms { get { return _parms; } set { _parms = value; if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("Parms")); } } }

        #endregion

        #region commands

        #region FailCommand
        public ICommand FailCommand
		{
			get
			{
				// Each read creates a new SimpleDelegateCommand bound to Fail.
				return new SimpleDelegateCommand(Fail);
			}
		}

		private void Fail()
		{
			NavigationController.CloseAddJurorsView();
		}
		#endregion

		#region SuccessCommand
		public ICommand SuccessCommand
		{
			get
			{
				return new SimpleDelegateCommand(Success);
			}
		}

		/// <summary>
		/// With NumberToAdd at 0 or -3, the method shows a message and returns. Parms stays
		/// unchanged and the view stays open.
		/// </summary>
		private void Success()
		{
			if (Parms.NumberToAdd <= 0)
			{
				_messageBoxService.Show("Please enter how many Jurors to Add", "Invlaid Number of Jurors");
				return;
			}

			Parms.Selected = true;

			// IsBusy goes to true just before the view closes.
			IsBusy = true;
			NavigationController.CloseAddJurorsView();
		}
		#endregion


		#endregion

	}

	public class AddJurorsParms
	{       
		/// <summary>
		/// The default of 0 means Success refuses parms whose count was never set.
		/// </summary>
		public long NumberToAdd { get; set; } = 0;
        public bool FillInGaps { get; set; }
        public bool Selected { get; set; } = false;

        /// <summary>
        /// These display switches default to false, so the extra options stay hidden unless the
        /// caller turns them on.
        /// </summary>
        public bool ShowFillInGaps { get; set; } = false;

        public long JurorsAvailable { get; set; } = 0;
        public bool ShowJurorsAvailable { get; set; } = false;
    }
}
