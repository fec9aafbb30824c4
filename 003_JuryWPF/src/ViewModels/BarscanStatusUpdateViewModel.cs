/*
 * Builds a grid of pool juror records for a status update. An entered barcode ID or juror ID,
 * chosen by a setting, or a juror picked from the search window is turned into that juror's
 * current PoolJuror record. AddJurorToList copies the pool's start and end dates onto each record
 * and adds it to PoolJurors once. Selected rows can be removed, and the whole grid is handed to
 * the juror excusal view. The lookup paths share CheckInBarCodeId, SelectedPoolJuror, PoolJurors
 * and the _pools list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Jury.WPF.Views;

namespace Jury.WPF.ViewModels
{
    public class BarscanStatusUpdateViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region declarations
        private BarscanStatusUpdateParms _parms;
        /// <summary>
        /// Backing field for CheckInBarCodeId. Each check-in attempt clears it, whether it finds a
        /// juror or not, so the next scan starts from an empty box.
        /// </summary>
        public string _checkInBarCodeId = "";

		/// <summary>
		/// Pools fetched by AddJurorToList, searched by Id to copy pool dates onto added records.
		/// </summary>
		private List<Pool> _pools = new List<Pool>();

		private ObservableCollection<PoolJuror> _poolJurors;
		private PoolJuror _selectedPoolJuror;
		/// <summary>
		/// The SelectedPoolJurors getter creates this collection on first read, so the property
		/// never returns null.
		/// </summary>
		private ObservableCollection<PoolJuror> _selectedPoolJurors;
		#endregion
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region public properties
        public BarscanStatusUpdateParms Parms { get { return _parms; } set { _parms = value; if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("Parms")); } } }
        #endregion
        #region commands
        #region CloseCommand
        public ICommand CloseCommand
        {
            get
            {
                return new DelegateCommand(Close);
            }
        }

        public void Close()
        {
            NavigationController.CloseBarscanStatusUpdateWindow();
        }

        #endregion
    
        
        /// <summary>
        /// Label used in every lookup message, so the text matches the lookup mode that is active.
        /// </summary>
        public string LookupField
        {
			get {
				if (Singleton.Setting.CheckinLookupUseJurorId)
				{
					return "Juror ID";
				}
				else
				{
					return "Barcode ID";
				}
			}
		}

		public string CheckInBarCodeId
        {
            get { return _checkInBarCodeId; }
            set { _checkInBarCodeId = value; if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("CheckInBarCodeId")); } }
        }

		
		/// <summary>
		/// Puts the input into SearchText in juror-ID mode, or into BarCodeText otherwise, then
		/// runs a shallow juror search. Zero matches or more than one both show a message and clear
		/// the box. For one match it fetches that juror's last pool juror records.
		/// </summary>
		private void CheckInByBarcodeID()
		{
			var did = 0L;
			long.TryParse(CheckInBarCodeId, out did);

			var filter = new JurorSearchFilter();
			PoolJuror pj = null;
			if (Singleton.Setting.CheckinLookupUseJurorId)
			{
				filter.SearchText = CheckInBarCodeId;
			}
			else
			{
				filter.BarCodeText = CheckInBarCodeId;
			}
			filter.ShallowLoadJuror = true;
			var jurors = new List<Juror>(ServiceLocator.JurorManagementService.GetJurorsBySearchFilter(filter));

			switch (jurors.Count)
			{
				case 0:
					_messageBoxService.Show(LookupField + ": " + CheckInBarCodeId + " Not Found", "Invalid " + LookupField, MessageboxService.GenericMessageBoxButton.Ok, BarscanStatusUpdateView.GetInstance() );
					CheckInBarCodeId = "";
					return;

				case 1:
					var pjs = ServiceLocator.JurorManagementService.GetLastPoolJurorsForJuror(jurors[0].Id);
					// A record counts as current only when MovedToPoolId is null or 0. If no
					// record is current, the juror is reported as not found.
					if (pjs == null || pjs.Count() == 0 || !pjs.Any(t => t.MovedToPoolId.GetValueOrDefault() == 0))
					{
						_messageBoxService.Show(LookupField + ": " + CheckInBarCodeId + " Not Found", "Invalid " + LookupField, MessageboxService.GenericMessageBoxButton.Ok, BarscanStatusUpdateView.GetInstance() );
						CheckInBarCodeId = "";
						return;
					}
					if (Singleton.Setting.CheckinLookupUseJurorId)
					{
						// Juror-ID mode picks the current record with the highest Id. For example,
						// if the current Ids are 12 and 40, it picks 40.
						pj = pjs.FirstOrDefault(t => t.Id == pjs.Where(r => r.MovedToPoolId.GetValueOrDefault() == 0).Max(x => x.Id));
					}
					else
					{
						// Barcode mode takes the record whose Id, as text, equals the input after
						// NullSafeTrim. For example, input "40" matches Id 40.
						pj = pjs.FirstOrDefault(t => t.Id.ToString() == CheckInBarCodeId.NullSafeTrim());
                    }
                    if (pj != null)
                    {
                        // Attaches the juror returned by the search to the chosen record.
                        pj.Juror = jurors[0];
                    }

                    break;

				default:
					_messageBoxService.Show("More than one " + LookupField + ": " + CheckInBarCodeId + " Found", "Multiple " + LookupField, MessageboxService.GenericMessageBoxButton.Ok, BarscanStatusUpdateView.GetInstance() );
					CheckInBarCodeId = "";
					return;
			}

			// Also catches barcode mode when no record Id equals the input.
			if (pj == null || pj.Id <= 0)
			{
				_messageBoxService.Show(LookupField + ": " + CheckInBarCodeId + " Not Found", "Invalid " + LookupField, MessageboxService.GenericMessageBoxButton.Ok, BarscanStatusUpdateView.GetInstance() );
				CheckInBarCodeId = "";
				return;
			}

            // SelectedPoolJuror is set before the record is added to the grid. The box is cleared
            // last.
            SelectedPoolJuror = pj;
			AddJurorToList(pj);
			CheckInBarCodeId = "";
		}

		#region CheckInByBarcodeIDCommmand
		public ICommand CheckInByBarcodeIDCommmand
		{
			get
			{
				return new DelegateCommand(CheckInByBarcodeID);
			}
		}
		
		#endregion

		#region BrowseJurorCommand
		public ICommand BrowseJurorCommand
        {
            get
            {
                return new DelegateCommand(BrowseJuror);
            }
        }

        /// <summary>
        /// Opens the juror search window. A JurorID of 0 or less means nothing happens. It picks
        /// the current record with the highest Id, as juror-ID mode does, and loads the full juror
        /// through JurorService.ById.
        /// </summary>
        private void BrowseJuror()
        {
			var parms = NavigationController.ShowSearchJurorsWindow(null);
			if (parms.JurorID > 0)
			{
				var pjs = ServiceLocator.JurorManagementService.GetLastPoolJurorsForJuror(parms.JurorID);
				if (pjs == null || pjs.Count() == 0 || !pjs.Any(t => t.MovedToPoolId.GetValueOrDefault() == 0))
				{
					_messageBoxService.Show(LookupField + ": " + CheckInBarCodeId + " Not Found", "Invalid " + LookupField, MessageboxService.GenericMessageBoxButton.Ok, BarscanStatusUpdateView.GetInstance() );
					return;
				}
				var pj = pjs.FirstOrDefault(t => t.Id == pjs.Where(r => r.MovedToPoolId.GetValueOrDefault() == 0).Max(x => x.Id));

                if (pj == null || pj.Id <= 0)
                {
                    _messageBoxService.Show(LookupField + ": " + parms.JurorID.ToString() + " Not Found", "Invalid " + LookupField, MessageboxService.GenericMessageBoxButton.Ok, BarscanStatusUpdateView.GetInstance());
                    return;
                }
				pj.Juror = ServiceLocator.JurorService.ById(parms.JurorID);
				SelectedPoolJuror = pj;

				AddJurorToList(pj);
			}

            
        }
		#endregion

		/// <summary>
		/// Searches pools with SimpleLoadPoolId set to the record's PoolId. It appends to _pools
		/// only when exactly one pool comes back. It then copies that pool's StartDate and EndDate
		/// onto the record.
		/// </summary>
		private void AddJurorToList(PoolJuror pj)
		{
			var poolloaded = _pools.Any(t => t.Id == pj.PoolId.GetValueOrDefault());
			var filter = new PoolSearchFilter() { SimpleLoadPoolId = pj.PoolId.GetValueOrDefault() };
			var pools = ServiceLocator.VenireService.SearchPools(filter);
			if (pools.Count == 1)
			{
				_pools.Add(pools[0]);
			}
			var pool = _pools.FirstOrDefault(t => t.Id == pj.PoolId.GetValueOrDefault());
			if (pool != null && pool.Id == pj.PoolId.GetValueOrDefault())
			{
				pj.PoolStartDate = pool.StartDate;
				pj.PoolEndDate = pool.EndDate;

			}
			if (PoolJurors == null)
			{
				// PoolJurors is created on first use, so the grid stays null until the first juror
				// is added.
				PoolJurors = new ObservableCollection<PoolJuror>();
			}
			// Skips a record whose Id is already in the grid, so scanning the same juror twice
			// leaves one row.
			if (!PoolJurors.Any(t => t.Id == pj.Id))
			{
				PoolJurors.Add(pj);
			}
			// Publishes a ControlFocus event naming the barcode field, so the view can move focus
			// back for the next scan.
			this.GetEvent<ControlFocus>().Publish(new ControlFocusAction { VM = this, FocusItem = ControlFocusEnum.BarcodeScan_BarcodeID });


		}

		public ObservableCollection<PoolJuror> PoolJurors { get { return _poolJurors; } set { _poolJurors = value;
				if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("PoolJurors")); } } }
		public PoolJuror SelectedPoolJuror { get { return _selectedPoolJuror; } set { _selectedPoolJuror = value;
				if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolJuror")); } } }
		public ObservableCollection<PoolJuror> SelectedPoolJurors { get { if (_selectedPoolJurors == null) { _selectedPoolJurors = new ObservableCollection<PoolJuror>(); } return _selectedPoolJurors; } set { _selectedPoolJurors = value; if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolJurors")); } } }

		#region RemoveJurorsCommand
		public ICommand RemoveJurorsCommand
		{
			get
			{
				return new DelegateCommand(RemoveJurors);
			}
		}

		/// <summary>
		/// An empty selection shows a message and removes nothing.
		/// </summary>
		private void RemoveJurors()
		{
			if (SelectedPoolJurors == null || SelectedPoolJurors.Count == 0)
			{
				_messageBoxService.Show("No Jurors are selected", "Jurors Not Selected", MessageboxService.GenericMessageBoxButton.Ok, BarscanStatusUpdateView.GetInstance() );
				return;
			}

			// Loops over a ToList copy, so removing rows doesn't change the collection being
			// looped over.
			foreach (var pj in SelectedPoolJurors.ToList())
			{
				PoolJurors.Remove(pj);
			}
		}
		#endregion

		#region ShowExcuseWindowCommand
		public ICommand ShowExcuseWindowCommand
		{
			get
			{
				return new DelegateCommand(ShowExcuseWindow);
			}
		}

		/// <summary>
		/// An empty grid shows a message and returns. Otherwise every row in the grid, not just the
		/// selected rows, goes to the excusal view as SelectedPoolJurors. No pool is set, and min
		/// and max pool dates are turned on.
		/// </summary>
		public void ShowExcuseWindow()
		{
			if (PoolJurors == null || PoolJurors.Count == 0)
			{
				_messageBoxService.Show("No Jurors in Grid to Excuse", "Jurors Not In Grid", MessageboxService.GenericMessageBoxButton.Ok, BarscanStatusUpdateView.GetInstance() );
				
				return;
			}

			var ucparms = new JurorExcusalParms();
			ucparms.Pool = null;
			ucparms.SelectedPoolJurors = PoolJurors;
			ucparms.UseMinAndMaxPoolDates = true;
			ucparms.UseIndivPoolJurorDates = Singleton.Setting.BarCodeStatusUpdateUseIndivJurorPoolDates;
			// The default status and its perm setting are copied only if the configured status Id
			// exists in JurorStatuses and is active. Otherwise the excusal parms keep their own
			// defaults.
			if (Singleton.JurorStatuses.Any(t => t.Id == Singleton.Setting.DefaultJurorStatusForBarCodeStatusUpdate && t.Active.GetValueOrDefault()))
			{
				ucparms.DefaultJurorStatusForBarCodeStatusUpdate = Singleton.Setting.DefaultJurorStatusForBarCodeStatusUpdate;
				ucparms.DefaultJurorStatusPermForBarCodeStatusUpdate = Singleton.Setting.DefaultJurorStatusPermForBarCodeStatusUpdate;
			}
			ucparms = NavigationController.ShowJurorExcusalView(ucparms);
	
		}
		#endregion

		#endregion

	}

	public class BarscanStatusUpdateParms
    {       
       
    }
}
