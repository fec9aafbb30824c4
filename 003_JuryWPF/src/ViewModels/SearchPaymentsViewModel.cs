/*
 * Backs a dialog for finding payment batches and handing one back to the caller through the shared
 * Parms object. The caller sets Parms, whose PoolID or JurorID fills the matching field and runs
 * Search at once. Search validates the date range and pool id, builds a PaymentBatchSearchFilter
 * from the fields and Parms.PaymentType, and replaces SearchResults with the payment service's
 * answer. The browse commands open other search dialogs, put the picked pool, juror or panel id
 * into its field while clearing the other two, and search again. Success writes the selected
 * batch's Id into Parms.PaymentID and closes; Fail writes 0.
 */
using Jury.Domain.Entities;
using Jury.WPF.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace Jury.WPF.ViewModels
{
    public class SearchPaymentsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private bool _isBusy;
        private String _poolId = "";
        private String _jurorId = "";
        private String _panelId = "";
        private String _checkNumber = "";
        /// <summary>
        /// Shared with the caller: Success and Fail write PaymentID into it, which is how the
        /// chosen batch gets back, and Search reads PaymentType from it, so it must be set before
        /// any search.
        /// </summary>
        private SearchPaymentsParms _parms;
        /// <summary>
        /// Nullable; a cleared date reaches the filter as DateTime.MinValue through
        /// GetValueOrDefault in Search.
        /// </summary>
        private DateTime? _startDate;
        private DateTime? _endDate;
        private ObservableCollection<PaymentBatch> _searchResults;
        private PaymentBatch _selectedSearchResult;

        public event PropertyChangedEventHandler PropertyChanged;

        public SearchPaymentsViewModel()
        {
            // Skipped in design mode so the designer does not read the settings; at run time the
            // range ends now and starts DefaultPaymentSearchMonths earlier, e.g. a setting of 3
            // starts it three months before now.
            if (!NavigationController.IsInDesignMode)
            {
                this.EndDate = DateTime.Now;
                this.StartDate = this.EndDate.Value.AddMonths(Singleton.Setting.DefaultPaymentSearchMonths * -1);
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

        public SearchPaymentsParms Parms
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
                    // If both PoolID and JurorID are set, Search runs twice, the second time with
                    // the pool and the juror both filled in.
                    if (_parms.PoolID > 0)
                    {
                        this.PoolID = _parms.PoolID.ToString();
                        this.Search();
                    }
                    // The juror id is copied as text; Search parses it back to a number.
                    if (_parms.JurorID > 0)
                    {
                        this.JurorId = _parms.JurorID.ToString();
                        this.Search();
                    }
                }
            }
        }

        public string PoolID
        {
            get { return _poolId; }
            set
            {
                _poolId = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("PoolID"));
            }
        }

        public string JurorId
        {
            get { return _jurorId; }
            set
            {
                _jurorId = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("JurorId"));
            }
        }

        public string PanelId
        {
            get { return _panelId; }
            set
            {
                _panelId = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("PanelId"));
            }
        }

        public string CheckNumber
        {
            get { return _checkNumber; }
            set
            {
                _checkNumber = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("CheckNumber"));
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
            // Writes 0 so the caller reading PaymentID after the close gets no batch id.
            Parms.PaymentID = 0;

            NavigationController.CloseSearchPaymentsView();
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
                _messageBoxService.Show("Please select a PaymentBatch", "Nothing Selected");
                return;
            }

            this.IsBusy = true;

            // The caller reads this value once the dialog has closed.
            Parms.PaymentID = this.SelectedSearchResult.Id;

            NavigationController.CloseSearchPaymentsView();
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

            // An empty pool field means a date search; text that fails to parse, or parses to zero
            // or less such as "abc" or "-5", stops with a message.
            long searchPoolID = 0;
            if (!PoolID.IsEmpty())
            {
                long.TryParse(PoolID, out searchPoolID);
                if (searchPoolID <= 0)
                {
                    _messageBoxService.Show("Please enter a valid Pool ID", "Invalid Pool ID");
                    return;
                }
            }

            try
            {
                this.IsBusy = true;

                PaymentBatchSearchFilter searchFilter = new PaymentBatchSearchFilter();
                searchFilter.PaymentType = this.Parms.PaymentType;

                // A pool id replaces the date range: the filter gets either PoolID or StartDate
                // and EndDate, never both.
                if (searchPoolID > 0)
                    searchFilter.PoolID = searchPoolID;
                else
                {
                    searchFilter.StartDate = this.StartDate.GetValueOrDefault();
                    searchFilter.EndDate = this.EndDate.GetValueOrDefault();
                }

                // Juror and panel text that fails to parse becomes 0 with no message, e.g. "x12"
                // searches with JurorID 0.
                long tmpID = 0;
                long.TryParse(this.JurorId, out tmpID);
                searchFilter.JurorID = tmpID;
                tmpID = 0;
                long.TryParse(this.PanelId, out tmpID);
                searchFilter.PanelID = tmpID;
                searchFilter.CheckNumber = this.CheckNumber;

                // Builds a new collection each time instead of adding to the old one, so the view
                // rebinds through the SearchResults notification.
                this.SearchResults = new ObservableCollection<PaymentBatch>(ServiceAgent.ServiceLocator.PaymentService.SearchPaymentBatches(searchFilter));
            }
            finally
            {
                // Cleared in finally so a failing service call does not leave the dialog busy; the
                // exception still propagates.
                this.IsBusy = false;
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
            // Opens the juror search with no preset parms and reads the picked juror from what it
            // returns.
            SearchJurorsParms searchParms = NavigationController.ShowSearchJurorsWindow(null);
            if (searchParms.JurorID > 0)
            {
                // A picked juror clears pool and panel, so the search uses the juror with the date
                // range.
                this.PoolID = "";
                this.PanelId = "";
                this.JurorId = searchParms.JurorID.ToString();
                this.Search();
            }
            else
                this.JurorId = "";

        }

        #endregion

        #region BrowsePoolCommand Command

        public ICommand BrowsePoolCommand
        {
            get
            {
                return new DelegateCommand(this.BrowsePool);
            }
        }

        private void BrowsePool()
        {
            SearchPoolsParms searchParms = NavigationController.ShowSearchPoolsWindow(null);
            // A cancelled or empty pick clears only the pool field and does not search.
            if (searchParms == null || searchParms.PoolID <= 0)
            {
                this.PoolID = "";
                return;
            }
            // A picked pool clears panel and juror; Search then uses the pool id instead of the
            // dates.
            this.PanelId = "";
            this.JurorId = "";
            this.PoolID = searchParms.PoolID.ToString();
            this.Search();
        }

        #endregion

        #region BrowsePanelCommand Command

        public ICommand BrowsePanelCommand
        {
            get
            {
                return new DelegateCommand(this.BrowsePanel);
            }
        }

        private void BrowsePanel()
        {
            SearchPanelsParms searchParms = NavigationController.ShowSearchPanelsWindow(null);
            if (searchParms == null || searchParms.PanelID <= 0)
            {
                // A cancelled or empty pick clears only the panel field and does not search.
                this.PanelId = "";
                return;
            }
            // A picked panel clears pool and juror, so the search uses the panel with the date
            // range.
            this.PoolID = "";
            this.JurorId = "";
            this.PanelId = searchParms.PanelID.ToString();
            this.Search();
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

        /// <summary>
        /// Null until the first search; each search replaces it with a new collection.
        /// </summary>
        public ObservableCollection<PaymentBatch> SearchResults
        {
            get { return _searchResults; }
            set
            {
                _searchResults = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SearchResults"));
            }
        }

        public PaymentBatch SelectedSearchResult
        {
            get { return _selectedSearchResult; }
            set
            {
                _selectedSearchResult = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedSearchResult"));
            }
        }
    }

    /// <summary>
    /// Passed in by the opener of the dialog and read back after it closes.
    /// </summary>
    public class SearchPaymentsParms
    {
        /// <summary>
        /// CanChangeJurorID starts true; the ids start at 0 and PaymentType at null.
        /// </summary>
        public SearchPaymentsParms() 
        { CanChangeJurorID = true; }

        /// <summary>
        /// Output: the selected batch's Id after Success, 0 after Fail.
        /// </summary>
        public long PaymentID { get; set; }

        public long PoolID { get; set; }

        public long JurorID { get; set; }

        public bool CanChangeJurorID { get; set; }

        /// <summary>
        /// Copied as-is into every search filter, null included.
        /// </summary>
        public int? PaymentType { get; set; }

    }
}
