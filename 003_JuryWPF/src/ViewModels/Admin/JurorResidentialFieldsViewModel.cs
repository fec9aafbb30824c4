/*
 * Backs a view for editing a juror's residential fields. It holds an EditJurorResidentialParms
 * carrying the juror and a PerformedEdit flag, plus a cached list of states, and Fail closes the
 * view through NavigationController. Property setters raise PropertyChanged only when a handler is
 * attached.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.UIControls.CommonControls;
using Jury.WPF.Utility;
using Telerik.Windows.Data;
using Jury.WPF.Utility.Logging;
using Jury.WPF.Views;
using Jury.Domain.Entities.Sections.Juror;
using Jury.Domain.Entities.Logging;
using Jury.Domain.Entities.Clients.Juror;
using Jury.Application.Procedures.Entities.Singleton;
using Jury.Application.Procedures.Entities.Responses;




namespace Jury.WPF.ViewModels.Admin
{
    public class JurorResidentialFieldsViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        private bool _isBusy;
        private EditJurorResidentialParms _parms;
        private ObservableCollection<string> _states;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                // Raised only when a listener is attached.
                if(PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsBusy"));
                }                
            }
        }

        public EditJurorResidentialParms Parms
        {
            get
            {
                return _parms;
            }
            set
            {
                // The whole parameter object is replaced and announced as "Parms", so bindings to
                // its nested members re-read.
                _parms = value;
                if(PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Parms"));                    
                }                
            }
        }

        public ICommand FailCommand
        {
            get { return new SimpleDelegateCommand(Fail); }
        }

        public void Fail()
        {
            // Closes the view. Nothing here changes Parms or saves the juror.
            NavigationController.CloseJurorResidentialFieldsView();
        }

        public ObservableCollection<string> States
        {
            get
            {
                if (_states == null)
                {
                    // Loaded once from Singleton.GetStates and cached until the setter replaces
                    // it.
                    _states = Singleton.GetStates();
                }
                return _states;
            }
            set
            {
                _states = value;
                if(PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("States"));
                }
            }
        }
    }

    /// <summary>
    /// Passes the juror and the PerformedEdit flag to and from the residential fields view model.
    /// Nothing in that view model sets PerformedEdit.
    /// </summary>
    public class EditJurorResidentialParms
    {        
        public Juror Juror { get; set; }
        public bool PerformedEdit { get; set; }
    }
}
