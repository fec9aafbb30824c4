/*
 * Backs a dialog where the user types random seed values into a GetSeedsParms: Success parses the
 * text into Parms.Seed and accepts only when at least Singleton.Setting.RandomSeeds seeds were
 * read, setting Selected for the caller. ShowRandomLinkCommand opens a web page of random integers
 * sized to the required count, which the user can copy from.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.WPF.Utility;

namespace Jury.WPF.ViewModels
{
    public class GetSeedsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region Private Variables

        bool _isBusy = false;
        GetSeedsParms _parms;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raw text typed by the user; it is parsed only when Success runs.
        /// </summary>
        string _seedListSeeds = "";
        #endregion Private Variables

        #region Constructors

        public GetSeedsViewModel()
        {
            if (NavigationController.IsInDesignMode == true)
            {
            }
        }

        #endregion Constructors

        #region Properties

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsBusy"));
                }
            }
        }
        public string SeedListSeeds
        {
            get
            {
                return _seedListSeeds;
            }
            set
            {
                _seedListSeeds = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SeedListSeeds"));
                }
            }
        }
        public GetSeedsParms Parms
        {
            get
            {
                return _parms;
            }
            set
            {
                _parms = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Parms"));
                }
            }
        }

        #endregion Properties

        #region Commands

        public ICommand FailCommand
        {
            get
            {
                return new SimpleDelegateCommand(Fail);
            }
        }
        private void Fail()
        {
            NavigationController.CloseGetSeedsView();
        }

        public ICommand SuccessCommand
        {
            get
            {
                return new SimpleDelegateCommand(Success);
            }
        }

        private void Success()
        {
            // SeedList is reset before SetSeedList parses the typed text, then SeedCount gives how
            // many seeds were read.
            Parms.Seed.SeedList = "";
            Parms.Seed.SetSeedList(SeedListSeeds);
            var cnt = Parms.Seed.SeedCount();
            // Fewer than required is rejected with both counts shown, e.g. 3 entered with 5
            // required reads You entered: 3 seeds, number required: 5, and the dialog stays open;
            // more than required is accepted.
            if (cnt < Singleton.Setting.RandomSeeds)
            {
                _messageBoxService.Show("You entered: " + cnt.ToString() + " seeds, number required: " + Singleton.Setting.RandomSeeds.ToString(), "Missing Seeds");
                return;
            }
            Parms.Selected = true;
            IsBusy = true;
            NavigationController.CloseGetSeedsView();
        }
        public bool ShowPartialDays
        {
            get
            {
                return Singleton.Setting.AllowPartialDayAttendance;
            }
        }

        public ICommand ShowRandomLinkCommand
        {
            get
            {
                return new DelegateCommand(ShowRandomLink);
            }
        }
        private void ShowRandomLink()
        {
            // Requests four integers from 0 to 255 per required seed from random.org, e.g.
            // RandomSeeds of 5 asks for 20 values in 10 columns, and opens the page with the
            // system's default handler.
            string url = "https://www.random.org/integers/?num=" + (4 * Singleton.Setting.RandomSeeds).ToString() + "&min=0&max=255&col=10&base=10&format=html&rnd=new";
            System.Diagnostics.Process.Start(url);
        }

        #endregion Commands
    }

    public class GetSeedsParms
    {
        /// <summary>
        /// Seed is created here so Parms.Seed is non-null for Success unless a caller replaces it.
        /// </summary>
        public GetSeedsParms()
        {
            Seed = new Seeds();
        }
        public Seeds Seed { get; set; }
        public bool Selected { get; set; }
    }
}
