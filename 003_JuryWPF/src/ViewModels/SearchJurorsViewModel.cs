/*
 * Lets the user look up jurors by a chosen field or by barcode text, and return one to the caller
 * through a SearchJurorsParms. Search maps the selected SearchTypes label to a JurorSearchType and
 * asks the juror management service for shallow-loaded jurors. It then replaces SearchResults,
 * whose setter refreshes the count text and resets the selection. A search also starts without a
 * click when the incoming Parms carries a DL number, or when the active-summons flag is toggled
 * while criteria are present. Success reloads the chosen juror by ID, writes it into Parms and
 * closes the window; Fail writes a JurorID of 0.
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
  public class SearchJurorsViewModel : ViewModelBase, INotifyPropertyChanged
  {
    private string _resultsCount = "";
    private bool _isBusy;
    /// <summary>
    /// Passed in by whoever opens the window, which reads the result back from it, so Success and
    /// Fail need it to be set.
    /// </summary>
    private SearchJurorsParms _parms;

    private bool _onlyShowJurorsWithActiveSummons;
    private ObservableCollection<Juror> _searchResults;
    private Juror _selectedSearchResult;
    private List<string> _searchTypes;
    private string _selectedSearchType = "Last Name";

    private string _searchValue = "";
    private string _barcodeText = "";

    public event PropertyChangedEventHandler PropertyChanged;
    public SearchJurorsViewModel()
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
    public SearchJurorsParms Parms
    {
      get => _parms;
      set
      {
        _parms = value;

        // When a caller already has a DL number, it is copied into the search box and searched at
        // once, before the Parms change notification is raised.
        if (_parms != null && !_parms.DLNumber.IsEmpty())
        {
          this.SearchValue = _parms.DLNumber;
          Search();
        }

        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
      }
    }

    public ICommand FailCommand => new SimpleDelegateCommand((Fail));
    public void Fail()
    {
      // A JurorID of 0 is also what Success rejects as no selection.
      Parms.JurorID = 0;
      NavigationController.CloseSearchJurorsWindow();
    }
    public ICommand SuccessCommand => new SimpleDelegateCommand((Success));
    public void Success()
    {
      // The getter falls back to the first result, so this only stops the user when the list is
      // empty or the row's Id is 0.
      if (SelectedSearchResult == null || SelectedSearchResult.Id == 0)
      {
        _messageBoxService.Show("Please select a Juror", "Nothing Selected");
        return;
      }

      IsBusy = true;
      // Parms.Juror is first set from the shallow row because the reload below builds its ID
      // filter from Parms.Juror.Id.
      this.Parms.JurorID = SelectedSearchResult.Id ;
      this.Parms.Juror = SelectedSearchResult;

      // must do this because of the shallow load is on right now
      JurorSearchFilter filter = new JurorSearchFilter() { IDSearchOnly = true, SearchText = Parms.Juror.Id.ToString() };
      // IDSearchOnly, with the ID as the search text, asks for that one juror; the first entry of
      // the returned list replaces the shallow copy.
      Parms.Juror = ServiceLocator.JurorManagementService.GetJurorsBySearchFilter(filter)[0];

      NavigationController.CloseSearchJurorsWindow();
    }
    public ICommand SearchCommand => new DelegateCommand((Search));
    public void Search()
    {
      // Either box is enough, so a barcode alone can drive the search when the search value is
      // empty.
      if (SearchValue.IsEmpty() && BarcodeText.IsEmpty())
      {
        _messageBoxService.Show("Enter a value to search for", "Missing Search Criteria");
        return;
      }
      try
      {
        IsBusy = true;
        JurorSearchFilter filter = new JurorSearchFilter();
        filter.SearchText= SearchValue;
        filter.BarCodeText = BarcodeText;
        // Labels must match the SearchTypes strings exactly. Any other label, including the
        // default "Last Name", searches by last name.
        switch (SelectedSearchType)
        {
          case "First Name":
            filter.SearchType = JurorSearchType.FirstName;
            break;
          case "DL Number":
            filter.SearchType = JurorSearchType.DLNumber;
            break;
            case "Juror ID":
              filter.SearchType = JurorSearchType.JurorID;
              break;
          case "DOB":
            filter.SearchType = JurorSearchType.DOB;
            break;
          default:
            filter.SearchType = JurorSearchType.LastName;
            break;
        }
        filter.OnlyShowJurorsWithActiveSummons = this.OnlyShowJurorsWithActiveSummons;
        // Results come back shallow-loaded, which is why Success reloads the chosen juror.
        filter.ShallowLoadJuror = true;
        SearchResults = new ObservableCollection<Juror>(ServiceLocator.JurorManagementService.GetJurorsBySearchFilter(filter));
      }
      finally
      {
        // Cleared in finally, so a throwing service call still ends the busy state.
        IsBusy = false;
      }
    }
  

    public ICommand ShowActiveOnlyChangedCommand => new DelegateCommand(ShowActiveOnlyChanged);
    private void ShowActiveOnlyChanged()
    {

      // Searches again only when there are criteria, so flipping the checkbox on an empty form
      // does not raise the "Missing Search Criteria" message.
      if (!SearchValue.IsEmpty() || !BarcodeText.IsEmpty() )
      {
        Search();
      }
     
      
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
    public bool OnlyShowJurorsWithActiveSummons
    {
      get => _onlyShowJurorsWithActiveSummons;
      set
      {
        _onlyShowJurorsWithActiveSummons = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("OnlyShowJurorsWithActiveSummons"));
        // Runs on every assignment, so changing the flag refreshes any existing results under the
        // new filter.
        ShowActiveOnlyChanged();
      }
    }
    
    public string SearchValue
    {
      get => _searchValue;
      set
      {
        _searchValue = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SearchValue"));
      }
    }

    public string BarcodeText
    {
      get => _barcodeText;
      set
      {
        _barcodeText = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("BarcodeText"));
      }
    }

    public ObservableCollection<Juror> SearchResults
    {
      get => _searchResults;
      set
      {
        _searchResults = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SearchResults"));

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
          // The "#,###" format renders 0 as empty text, which is why 0 has its own branch above.
          // For example, 2500 becomes "( 2,500 Jurors Found )".
          ResultsCount = "( " + _searchResults.Count.ToString("#,###") + " Jurors Found )";
        }
        // Resetting to null lets the getter choose the first row of the new list on its next read.
        SelectedSearchResult = null;
      }
    }

    public Juror SelectedSearchResult
    {
      get
      {
        // Lazily defaults to the first result when nothing is chosen, so Success can act on the
        // top row without a click.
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

    public List<string> SearchTypes
    {
      get
      {
        if (_searchTypes == null)
        {
          // Built once, on first read. Each label here needs a matching case in the switch in
          // Search, or it will search by last name.
          _searchTypes = new List<string>();
          _searchTypes.Add("Last Name");
          _searchTypes.Add("First Name");
          _searchTypes.Add("DL Number");
          _searchTypes.Add("Juror ID");
          _searchTypes.Add("DOB");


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
    
    
  }

  /// <summary>
  /// JurorID and Juror are written by Success or Fail, and DLNumber is read as input by the Parms
  /// setter.
  /// </summary>
  public class SearchJurorsParms
  {
    public long JurorID { get; set; }
    public Juror Juror { get; set; }
    public long PoolJurorID { get; set; }
    public string DLNumber { get; set; }
  }
}
