/*
 * Lets the user find a court panel by pool, by a create-date or panel-date range, by juror or by
 * case number, then hand the chosen panel's ID back through SearchPanelsParms. The constructor
 * seeds a date range ending now and restores the last search type from user settings. Each Search
 * validates the dates and the pool text, builds a PanelSearchFilter, saves the search type back to
 * settings and replaces SearchResults. A PoolID in the incoming Parms fills the pool box and
 * searches right away. Success writes the selected panel's ID into Parms and closes the window,
 * while Fail writes 0; the browse commands copy IDs returned by other search windows into the text
 * boxes.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.WPF.Utility;

#endregion

namespace Jury.WPF.ViewModels
{
  public class SearchPanelsViewModel : ViewModelBase, INotifyPropertyChanged
  {
    private bool _isBusy;
    private SearchPanelsParms _parms;
    private bool _searchStartDate;
    private List<string> _searchTypes;
    private string _poolId = "";
    private string _selectedSearchType = "Create Date";
    private DateTime? _startDate;
    private DateTime? _endDate;
    private string _jurorId = "";
    private string _caseNumber = "";

    private ObservableCollection<Panel> _searchResults;
    private Panel _selectedSearchResult;

    private ObservableCollection<PanelType> _PanelTypes;
    private ObservableCollection<Judge> _judges;
    private ObservableCollection<CourtRoom> _courtRooms;
    private ObservableCollection<PanelStatus> _panelStatuses;

    public event PropertyChangedEventHandler PropertyChanged;
    public SearchPanelsViewModel()
    {
      if (NavigationController.IsInDesignMode)
      {
        return;
      }
      // EndDate is the current moment, and StartDate is the same moment moved back
      // DefaultPanelSearchMonths months; with a setting of 3, the range covers the last three
      // months.
      EndDate = DateTime.Now;
      StartDate = EndDate.Value.AddMonths(Singleton.Setting.DefaultPanelSearchMonths * -1);

      // Restores the search type used last time, since Search saves it to this same setting.
      this.SelectedSearchType = Jury.WPF.Properties.Settings.Default.PanelSearchType;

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
    public SearchPanelsParms Parms
    {
      get => _parms;
      set
      {
        _parms = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Parms"));

        // A positive PoolID fills the pool box and searches at once, and a pool search ignores the
        // date range.
        if (_parms != null && _parms.PoolID > 0)
        {
          this.PoolID = _parms.PoolID.ToString();
          Search();
        }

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

    public ICommand FailCommand => new SimpleDelegateCommand((Fail));
    void Fail()
    {
      // A PanelID of 0 matches the Id that Success refuses, so the caller sees that no panel was
      // chosen.
      Parms.PanelID = 0;
      NavigationController.CloseSearchPanelsWindow();
    }
    public ICommand SuccessCommand => new SimpleDelegateCommand((Success));
    void Success()
    {
      // SelectedSearchResult has no first-row fallback here, so the user must pick a row before
      // Success goes on.
      if (SelectedSearchResult == null || SelectedSearchResult.Id == 0)
      {
        _messageBoxService.Show("Please select a Panel", "Nothing Selected");
        return;
      }

      IsBusy = true;
      this.Parms.PanelID = SelectedSearchResult.Id;
      NavigationController.CloseSearchPanelsWindow();
    }
    public ICommand SearchCommand => new DelegateCommand((Search));
    public void Search()
    {
      if (this.StartDate.HasValue)
      {
        if (this.EndDate.HasValue)
        {
          // The check applies only when both dates are set, and it compares dates only. A start
          // later in the day than the end, on the same date, passes.
          if (EndDate.Value.Date < StartDate.Value.Date)
          {
            this._messageBoxService.Show("Start Date must be less than End Date", "End Date Less Than Start Date");
            return; 
          }
        }
      }

      long outVal = 0;
      if (!PoolID.IsEmpty())
      {
        
        // A failed parse leaves outVal at 0, so "abc", "0" and "-2" all stop with the same
        // message; an empty box means no pool filter.
        long.TryParse(PoolID, out outVal);
        if (outVal <= 0)
        {
          this._messageBoxService.Show("Please enter a valid Pool ID", "Invalid Pool ID");
          return;
        }
      }
      try
      {
        IsBusy = true;
        var filter = new PanelSearchFilter();

        
        // A pool ID replaces the date range, and the filter's dates are then left as
        // PanelSearchFilter sets them.
        if (outVal > 0)
        {
          filter.PoolID = outVal;
        }
        else
        {
          // An empty date picker is sent as DateTime.MinValue rather than null.
          filter.StartDate = this.StartDate ?? DateTime.MinValue;
          filter.EndDate = this.EndDate ?? DateTime.MinValue;
        }
        
        long outval = 0;
        // There is no message for this box: text that does not parse, or an empty box, sends a
        // JurorID of 0.
        long.TryParse(JurorId, out outval);
        filter.JurorID = outval;

        filter.CaseNumber = this.CaseNumber;

        // The dropdown, through SearchStartDate, chooses between searching panel dates and
        // searching create dates.
        filter.SearchPanelDatesInsteadofCreateDate =  this.SearchStartDate;
        // Saved on every search, before the service call, so the next window's constructor
        // restores this choice even if the search throws.
        Jury.WPF.Properties.Settings.Default.PanelSearchType = this.SelectedSearchType;
        Jury.WPF.Properties.Settings.Default.Save();
        SearchResults = new ObservableCollection<Panel>(ServiceLocator.PanelManagementService.SearchPanels(filter));
      }
      finally
      {
        IsBusy = false;
      }
    }
  
    public bool SearchStartDate
    {
      // True only when the dropdown label is exactly "Start Date", because the value is computed
      // from SelectedSearchType.
      get => this.SelectedSearchType == "Start Date";
      set
      {
        _searchStartDate = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SearchStartDate"));
      }
    }
    public List<string> SearchTypes
    {
      get
      {
        // Built once, on first read; SearchStartDate compares against the "Start Date" label
        // listed here.
        if (_searchTypes == null)
        {
          _searchTypes = new List<string>();
          _searchTypes.Add("Create Date");
          _searchTypes.Add("Start Date");


        }
        return _searchTypes;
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

    public string JurorId
    {
      get => _jurorId;
      set
      {
        _jurorId = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("JurorId"));
      }
    }

    public string CaseNumber
    {
      get => _caseNumber;
      set
      {
        _caseNumber = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("JurorId"));
      }
    }

    public ICommand BrowseJurorCommand => new DelegateCommand(BrowseJuror);
    [SuppressMessage("ReSharper", "UnusedMember.Local")]
    void BrowseJuror()
    {
      // Opens the juror search with no parameters. A positive JurorID fills the box, and anything
      // else clears it.
      var returnParms = NavigationController.ShowSearchJurorsWindow(null);
      if (returnParms.JurorID > 0)
      {
        this.JurorId = returnParms.JurorID.ToString();
      }
      else
      {
        this.JurorId = "";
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
    
    #region Dates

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

    #endregion

    #region Results and Selections

    /// <summary>
    /// Unlike the juror searches, setting results here neither updates a count nor resets
    /// SelectedSearchResult.
    /// </summary>
    public ObservableCollection<Panel> SearchResults
    {
      get => _searchResults;
      set
      {
        _searchResults = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SearchResults"));

   
      }
    }

    public Panel SelectedSearchResult
    {
      get
      {  
        return _selectedSearchResult;
      }
      set
      {
        _selectedSearchResult = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SelectedSearchResult"));
      }
    }
   
    #endregion

    #region Filter Dropdowns

    /// <summary>
    /// Each dropdown list is copied from the Singleton list on first read, and the same copy is
    /// returned after that, so its membership stays fixed for the life of this view model.
    /// </summary>
    public ObservableCollection<PanelType> PanelTypes
    {
      get
      {
        if (_PanelTypes == null)
        {
          _PanelTypes = new ObservableCollection<PanelType>(Singleton.PanelTypes);
        }
        return _PanelTypes;
      }
    }
    public ObservableCollection<Judge> Judges
    {
      get
      {
        if (_judges == null)
        {
          _judges = new ObservableCollection<Judge>(Singleton.Judges);
        }
        return _judges;
      }
    }
    public ObservableCollection<CourtRoom> CourtRooms
    {
      get
      {
        if (_courtRooms == null)
        {
          _courtRooms = new ObservableCollection<CourtRoom>(Singleton.CourtRooms);
        }
        return _courtRooms;
      }
    }
    public ObservableCollection<PanelStatus> PanelStatuses
    {
      get
      {
        if (_panelStatuses == null)
        {
          _panelStatuses = new ObservableCollection<PanelStatus>(Singleton.PanelStatuses);
        }
        return _panelStatuses;
      }
    }
    #endregion

  
  }

  /// <summary>
  /// PanelID is the result written by Success or Fail, and PoolID is read as input by the Parms
  /// setter.
  /// </summary>
  public class SearchPanelsParms
  {
    public long PanelID { get; set; }
    public long PoolID { get; set; }
  }
}
