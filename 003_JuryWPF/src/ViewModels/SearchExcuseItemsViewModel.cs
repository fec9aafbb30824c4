/*
 * Lets the user filter the excuse queue by pool, date range and completion state, then pick one
 * juror from the results for a caller that supplied a SearchExcuseItemsParms. Assigning Parms runs
 * Search at once, and setting ShowCompleted runs it again. Each Search replaces SearchResults,
 * whose setter refreshes ResultsCount and clears the selection. Success writes the chosen juror's
 * ID, and a juror loaded by that ID, into Parms before closing the window. Fail writes a JurorID
 * of 0, so the caller reads the outcome from the same Parms object it passed in.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.WPF.Utility;

#endregion

namespace Jury.WPF.ViewModels
{
  public class SearchExcuseItemsViewModel : ViewModelBase, INotifyPropertyChanged
  {
    private string _resultsCount = "";
    private bool _isBusy;
    /// <summary>
    /// Shared with whoever opens the window: Success and Fail write their outcome into it, so it
    /// must be assigned before either command runs.
    /// </summary>
    private SearchExcuseItemsParms _parms;

    private ObservableCollection<ExcuseQueueItem> _searchResults;
    private ExcuseQueueItem _selectedSearchResult;
    private List<string> _searchTypes;
    private string _selectedSearchType = "Last Name";
    private string _poolId = "";
    private DateTime? _startDate;
    private DateTime? _endDate;
    private bool _showCompleted;

    public event PropertyChangedEventHandler PropertyChanged;
    public SearchExcuseItemsViewModel()
    {
      if (NavigationController.IsInDesignMode)
      {
        return;
      }
    }
      
    public bool IsBusy
    {
      get => _isBusy;
      set
      {
        _isBusy = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
      }
    }
    public SearchExcuseItemsParms Parms
    {
      get => _parms;
      set
      {
        _parms = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
        // Searching here means the window shows results as soon as the caller hands over its
        // parameters, with no click on Search.
        Search();
      }
    }

    /// <summary>
    /// Each read of a command property builds a new command object around the same method.
    /// </summary>
    public ICommand FailCommand => new SimpleDelegateCommand((Fail));
    public void Fail()
    {
      // A JurorID of 0 is also what Success rejects as no selection, so the caller sees that no
      // juror was chosen.
      Parms.JurorID = 0;
      NavigationController.CloseSearchExcuseItemsParms();
    }
    public ICommand SuccessCommand => new SimpleDelegateCommand((Success));
    public void Success()
    {
      // The SelectedSearchResult getter falls back to the first result, so this only stops the
      // user when the list is empty or the row has JurorID 0.
      if (SelectedSearchResult == null || SelectedSearchResult.JurorID == 0)
      {
        _messageBoxService.Show("Please select a Juror", "Nothing Selected");
        return;
      }

      IsBusy = true;
      this.Parms.JurorID = SelectedSearchResult.JurorID ;
      // The Juror handed back is fetched from JurorService by ID, not taken from the queue row.
      Parms.Juror = ServiceLocator.JurorService.ById(SelectedSearchResult.JurorID);
      NavigationController.CloseSearchExcuseItemsParms();
    }
    public ICommand SearchCommand => new DelegateCommand((Search));
    public void Search()
    {
   
      long outval = 0;
      // An empty Pool ID means no pool filter and leaves outval at 0. Any text that fails to
      // parse, or parses to 0 or less, such as "abc" or "-3", stops the search with a message.
      if (!PoolID.IsEmpty())
      {
        long.TryParse(PoolID, out outval);
        if (outval <= 0)
        {
          this._messageBoxService.Show("Please enter a valid Pool ID", "Invalid Pool ID");
          return;
        }
      }
      try
      {
        IsBusy = true;

        ExcuseQueueFilter filter = new ExcuseQueueFilter();
        // An empty date picker is sent as DateTime.MinValue rather than null.
        filter.StartDate = this.StartDate ?? DateTime.MinValue;
        filter.EndDate = this.EndDate ?? DateTime.MinValue;
        filter.PoolID = outval;
        filter.ShowCompleted = this.ShowCompleted;

        SearchResults = new ObservableCollection<ExcuseQueueItem>(ServiceLocator.JurorManagementService.GetItemsInExcuseQueue(filter));
      }
      finally
      {
        // The finally block clears IsBusy even if the service call throws, so the busy indicator
        // does not stay on.
        IsBusy = false;
      }
    }
  

    public ICommand ShowCompletedChangedCommand => new DelegateCommand(ShowCompletedChanged);
    private void ShowCompletedChanged()
    {
      this.Search();
    }
    public string ResultsCount
    {
      get => _resultsCount;
      set
      {
        _resultsCount = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("ResultsCount"));
      }
    }
    public ObservableCollection<ExcuseQueueItem> SearchResults
    {
      get => _searchResults;
      set
      {
        _searchResults = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SearchResults"));

        // A count of 0 gets its own text because the "#,###" format renders 0 as an empty string.
        // For example, 1234 jurors become "( 1,234 Jurors Found )".
        if (_searchResults == null)
        {
          ResultsCount = "";
        }
        else if (_searchResults.Count == 0)
        {
          ResultsCount = "( 0 Jurors Found )";  
        }
        else
        {
          ResultsCount = "( " + _searchResults.Count.ToString("#,###") + " Jurors Found )";
        }
        // Clearing the selection lets the getter pick the first row of the new results on its next
        // read.
        SelectedSearchResult = null;
      }
    }

    public ExcuseQueueItem SelectedSearchResult
    {
      get
      {
        // Lazily defaults to the first result when nothing is selected, so after a search with
        // results this never returns null.
        if (_selectedSearchResult == null)
        {
          if (_searchResults != null && _searchResults.Count() > 0)
          {
            _selectedSearchResult = _searchResults[0];
          }
        }

        return _selectedSearchResult;
      }
      set
      {
        _selectedSearchResult = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SelectedSearchResult"));
      }
    }

    /// <summary>
    /// Built once, on first read, with four fixed choices; the default SelectedSearchType "Last
    /// Name" is the first of them.
    /// </summary>
    public List<string> SearchTypes
    {
      get
      {
        if (_searchTypes == null)
        {
          _searchTypes = new List<string>();
          _searchTypes.Add("Last Name");
          _searchTypes.Add("First Name");
          _searchTypes.Add("DL Number");
          _searchTypes.Add("Juror ID");
          
        }
        return _searchTypes;
      }
      set
      {
        _searchTypes = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SearchTypes"));
      }
    }
    public string SelectedSearchType
    {
      get => _selectedSearchType;
      set
      {
        _selectedSearchType = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SelectedSearchType"));
      }
    }

    public string PoolID
    {
      get => _poolId;
      set
      {
        _poolId = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("PoolID"));
      }
    }
    public DateTime? StartDate
    {
      get => _startDate;
      set
      {
        _startDate = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("StartDate"));
      }
    }
    public DateTime? EndDate
    {
      get => _endDate;
      set
      {
        _endDate = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("EndDate"));
      }
    }
    public bool ShowCompleted
    {
      get => _showCompleted;
      set
      {
        _showCompleted = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("ShowCompleted"));
        // Runs on every assignment, even to the same value, so the results are refreshed under the
        // new completion filter.
        ShowCompletedChanged();

      
      }
    }

    public ICommand BrowsePoolCommand => new DelegateCommand(BrowsePool);
    [SuppressMessage("ReSharper", "UnusedMember.Local")]
    void BrowsePool()
    {
      var returnParms = NavigationController.ShowSearchPoolsWindow(null);
      // A null result or a PoolID of 0 or less clears the box, so an empty browse result also
      // removes any earlier pool.
      if (returnParms == null || returnParms.PoolID <= 0)
      {
        this.PoolID = "";
      }
      else
      {
       this.PoolID = returnParms.PoolID.ToString();
      }
    }
  }

  /// <summary>
  /// Carries the result back to the window's opener: JurorID is 0 after Fail, and Juror is set only
  /// by Success.
  /// </summary>
  public class SearchExcuseItemsParms
  {
    public long JurorID { get; set; }
    public Juror Juror { get; set; }
  }
}
