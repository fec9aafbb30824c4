/*
 * Backs a dialog for finding pools and handing one back to the caller through the shared Parms
 * object. Search validates the date range and master pool id, builds a PoolSearchFilter from the
 * fields and Parms, saves the selected search type to settings and replaces SearchResults with the
 * venire service's answer. SelectedSearchType decides which date the range applies to: it is
 * restored from settings when the view model is built and saved on every search, and
 * SearchStartDate is derived from it. Setting Parms with a JurorID or MasterPoolID fills that
 * field and searches; Success and Fail write the chosen pool's Id or 0 into Parms.PoolID.
 */
using Jury.Domain.Entities;
using Jury.WPF.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Jury.WPF.Properties;

namespace Jury.WPF.ViewModels
{
    public class SearchPoolsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private bool _isBusy;
        private String _masterPoolId = "";
        private String _jurorId = "";
        /// <summary>
        /// Shared with the caller: Success and Fail write PoolID into it, and Search reads
        /// ShowOnlyPoolsJurorsHasNotMoved from it, so it must be set before any search.
        /// </summary>
        private SearchPoolsParms _parms;
        private bool _searchStartDate;
        private List<String> _searchTypes;
        /// <summary>
        /// Default until settings are loaded; must match an entry of SearchTypes exactly for
        /// SearchStartDate to be true.
        /// </summary>
        private string _selectedSearchType = "Create Date";
        private DateTime? _startDate;
        private DateTime? _endDate;
        private ObservableCollection<Pool> _searchResults;
        private Pool _selectedSearchResult;
        private ObservableCollection<PoolType> _poolTypes;

        public event PropertyChangedEventHandler PropertyChanged;

        public SearchPoolsViewModel()
        {
            // Skipped in design mode so the designer does not read settings; at run time the range
            // ends now and starts DefaultPoolSearchMonths earlier, e.g. a setting of 6 starts it
            // six months before now.
            if (!NavigationController.IsInDesignMode)
            {
                this.EndDate = DateTime.Now;
                this.StartDate = this.EndDate.Value.AddMonths(Singleton.Setting.DefaultPoolSearchMonths*-1);

                // Grab the settings for the search type we want to use
                this.SelectedSearchType = Properties.Settings.Default.PoolSearchType;
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }

        public SearchPoolsParms Parms
        {
            get { return _parms; }
            set
            {
                _parms = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Parms"));

                // A null Parms is stored and announced but fills no fields and runs no search.
                if (_parms != null)
                {
                    // If both JurorID and MasterPoolID are set, Search runs twice, the second time
                    // with both filled in.
                    if (_parms.JurorID > 0)
                    {
                        this.JurorId = _parms.JurorID.ToString();
                        this.Search();
                    }
                    // The master pool id is copied as text; Search parses and checks it again.
                    if (_parms.MasterPoolID > 0)
                    {
                        this.MasterPoolID = _parms.MasterPoolID.ToString();
                        this.Search();
                    }
                }
            }
        }

        public String MasterPoolID
        {
            get { return _masterPoolId; }
            set
            {
                _masterPoolId = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("MasterPoolID"));
            }
        }

        public String JurorId
        {
            get { return _jurorId; }
            set
            {
                _jurorId = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("JurorId"));
            }
        }

        #region Fail Command

        public ICommand FailCommand
        {
            get
            {
                return new SimpleDelegateCommand(this.Fail);
            }
        }

        private void Fail()
        {
            // Writes 0 so the caller reading PoolID after the close gets no pool id.
            Parms.PoolID = 0;

            NavigationController.CloseSearchPoolsWindow();
        }

        #endregion

        #region Success Command

        public ICommand SuccessCommand
        {
            get
            {
                return new SimpleDelegateCommand(this.Success);
            }
        }

        private void Success()
        {
            // An Id of 0 is treated the same as no selection.
            if (this.SelectedSearchResult == null || this.SelectedSearchResult.Id == 0)
            {
                _messageBoxService.Show("Please select a Pool", "Nothing Selected");
                return;
            }

            this.IsBusy = true;

            // The caller reads this value once the dialog has closed.
            Parms.PoolID = this.SelectedSearchResult.Id;

            NavigationController.CloseSearchPoolsWindow();
        }

        #endregion

        public ICommand SearchCommand
        {
            get
            {
                return new DelegateCommand(this.Search);
            }
        }
        public void Search()
        {
            // Add a couple rule checks here - if they exist, complain and exit.
            if (this.StartDate.HasValue && this.EndDate.HasValue)
            {
                // Compares dates only, so a range starting and ending on the same day passes
                // whatever the times of day.
                if (this.EndDate.Value.Date < this.StartDate.Value.Date)
                {
                    _messageBoxService.Show("Start Date must be less than End Date", "End Date Less Than Start Date");
                    return;
                }
            }

            // An empty master pool field means a date search; text that fails to parse, or parses
            // to zero or less such as "abc" or "0", stops with a message.
            long searchPoolID = 0;
            if (!MasterPoolID.IsEmpty())
            {
                long.TryParse(MasterPoolID,out searchPoolID);
                if (searchPoolID <= 0)
                {
                    _messageBoxService.Show("Please enter a valid Master Pool ID", "Invalid Master Pool ID");
                    return;
                }
            }

            try
            {
                this.IsBusy = true;

                PoolSearchFilter searchFilter = new PoolSearchFilter();

                // A master pool id replaces the date range: the filter gets either MasterPoolID or
                // StartDate and EndDate, never both.
                if (searchPoolID > 0)
                    searchFilter.MasterPoolID = searchPoolID;
                else 
                {
                    searchFilter.StartDate = this.StartDate.GetValueOrDefault();
                    searchFilter.EndDate = this.EndDate.GetValueOrDefault();
                }

                // Juror text that fails to parse becomes 0 with no message.
                long tmpID = 0;
                long.TryParse(this.JurorId, out tmpID);
                searchFilter.JurorID = tmpID;

                // This flag comes only from the caller; the dialog has no field for it.
                searchFilter.ShowOnlyPoolsJurorsHasNotMoved = this.Parms.ShowOnlyPoolsJurorsHasNotMoved;

                // True only when SelectedSearchType is exactly "Start Date".
                searchFilter.SearchStartDateInsteadofCreateDate = this.SearchStartDate;

                // Saved on every search before the query runs, so the next dialog opens with this
                // type even if the query throws.
                Properties.Settings.Default.PoolSearchType = this.SelectedSearchType;
                Properties.Settings.Default.Save();
                
                // Builds a new collection each time, so the view rebinds through the SearchResults
                // notification.
                this.SearchResults = new ObservableCollection<Pool>(ServiceAgent.ServiceLocator.VenireService.SearchPools(searchFilter));
            }
            finally
            {
                // Cleared in finally so a failing service call does not leave the dialog busy; the
                // exception still propagates.
                this.IsBusy = false;
            }
        }

        public bool SearchStartDate
        {
            // Derived by exact, case-sensitive match on SelectedSearchType, e.g. "Create Date" or
            // "start date" both give false.
            get { return SelectedSearchType == "Start Date"; }  
            set
            {
                _searchStartDate = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SearchStartDate"));

            }
        }

        public List<String> SearchTypes
        {
            get
            {
                // Built once on first read; its two strings are the values SelectedSearchType is
                // expected to hold.
                if (this._searchTypes == null)                
                {
                    this._searchTypes = new List<String>();
                    this._searchTypes.Add("Create Date");
                    this._searchTypes.Add("Start Date");
                }
                return this._searchTypes;
            }
        }

        public String SelectedSearchType
        {
            get { return _selectedSearchType; }
            set
            {
                _selectedSearchType = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedSearchType"));
            }
        }

        #region BrowseJurorCommand Command

        public ICommand BrowseJurorCommand
        {
            get
            {
                return new DelegateCommand(this.BrowseJuror);
            }
        }

        private void BrowseJuror()
        {
            SearchJurorsParms searchParms = NavigationController.ShowSearchJurorsWindow(null);
            // Picking a juror here only fills the field; the user runs the search.
            if (searchParms.JurorID > 0)
                this.JurorId = searchParms.JurorID.ToString();
            else
                this.JurorId = "";

        }

        #endregion



        public DateTime? StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("StartDate"));
            }
        }

        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("EndDate"));
            }
        }

        public ObservableCollection<Pool> SearchResults
        {
            get { return _searchResults; }
            set
            {
                _searchResults = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SearchResults"));
            }
        }

        public Pool SelectedSearchResult
        {
            get { return _selectedSearchResult; }
            set
            {
                _selectedSearchResult = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedSearchResult"));
            }
        }
        public ObservableCollection<PoolType> PoolTypes
        {
            get
            {
                if (_poolTypes == null)
                {
                    // Copies the Singleton list once on first read; later changes to that list are
                    // not seen here.
                    _poolTypes = new ObservableCollection<PoolType>(Singleton.PoolTypes);
                }
                return _poolTypes;
            }
        }

        public bool EnableMasterAndServicePools
        {
            // Read from the settings singleton on every access, with no change notification.
            get { return Singleton.Setting.EnableMasterAndServicePools; }
        }

    }
    /// <summary>
    /// Passed in by the opener of the dialog and read back after it closes.
    /// </summary>
    public class SearchPoolsParms
    {
        /// <summary>
        /// CanChangeJurorID starts true; the ids start at 0 and the filter flag at false.
        /// </summary>
        public SearchPoolsParms() { CanChangeJurorID = true; }

        /// <summary>
        /// Output: the selected pool's Id after Success, 0 after Fail.
        /// </summary>
        public long PoolID { get; set; }

        public long MasterPoolID { get; set; }

        public long JurorID { get; set; }

        public bool CanChangeJurorID { get; set; }

        /// <summary>
        /// Forwarded into the filter on every search.
        /// </summary>
        public bool ShowOnlyPoolsJurorsHasNotMoved { get; set; }

    }
}
