/*
 * Lets the user pick a folder, lists the fee definitions stored there as XML files, and imports
 * the ticked ones through the fee calculation service. The constructor seeds ImportPath from the
 * saved setting, and Fees is filled lazily from that folder on first read. Changing the folder
 * therefore works by clearing Fees and letting the next read rescan. Import sends each selected
 * entry to the service, remembers the folder in the settings, and closes the window only if at
 * least one fee was imported; Fail closes it without importing.
 */
using Jury.Domain.DTOs;
using Jury.Domain.Entities;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Input;
using FormsApp = System.Windows.Forms.Application;
using System.Collections.ObjectModel;
using Jury.WPF.Utility;

namespace Jury.WPF.ViewModels
{
    public class FeeImportViewModel : ViewModelBase, INotifyPropertyChanged
    {

        private FeeDTO _selectedFee;

        /// <summary>
        /// When nothing has been chosen, the getter falls back to the first loaded fee so a bound
        /// detail area shows an entry right away; that fallback is stored but raises no change
        /// notification.
        /// </summary>
        public FeeDTO SelectedFee
        {
            get
            {
                if (_selectedFee == null && Fees != null && Fees.Count > 0)
                {
                    _selectedFee = Fees[0];
                }
                return _selectedFee;
            }
            set
            {
                _selectedFee = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedFee"));
            }
        }

        /// <summary>
        /// Returns an empty list when no folder is set. A missing folder is created first, so an
        /// unknown path yields an empty list rather than a failed scan. Each *.xml file directly in
        /// the folder (subfolders are not searched) becomes one entry.
        /// </summary>
        private List<FeeDTO> GetFees()
        {
            if (ImportPath.IsEmpty()) { return new List<FeeDTO>(); }


            List<FeeDTO> result = new List<FeeDTO>();

            FeeDTO FeeDTO = null;
            string searchFolder = ImportPath;

            if (!Directory.Exists(searchFolder))
            {
                Directory.CreateDirectory(searchFolder);
            }

            foreach (string FileName in Directory.GetFiles(searchFolder, "*.xml"))
            {
                FeeDTO = FeeDTO.LoadXMLFromFile(FileName);
                result.Add(FeeDTO);
            }

            return result;
        }

        private ObservableCollection<FeeDTO> _Fees;
        /// <summary>
        /// Built on first read from GetFees. Assigning null, as SelectPath and Import do, discards
        /// the cached list, and the notification makes bindings read it again, which triggers a
        /// fresh scan of ImportPath.
        /// </summary>
        public ObservableCollection<FeeDTO> Fees
        {
            get
            {
                if (_Fees == null)
                {
                    _Fees = new ObservableCollection<FeeDTO>(GetFees());
                }
                return _Fees;
            }
            set
            {
                _Fees = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Fees"));
            }
        }

        private ObservableCollection<User> _users;
        public ObservableCollection<User> Users
        {
            get
            {
                if (_users == null)
                {

                    // Loaded from the user service on first read and cached until Users is
                    // assigned again.
                    _users = new ObservableCollection<User>(ServiceAgent.ServiceLocator.UserService.GetAll());
                }
                return _users;
            }

            set
            {
                _users = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Users"));
            }
        }

        private ObservableCollection<string> _FeeTypes;

        public ObservableCollection<string> FeeTypes
        {
            get
            {
                // A fixed two-item list built on first read.
                if (_FeeTypes == null) {_FeeTypes = new ObservableCollection<string>(); _FeeTypes.Add("Crystal"); _FeeTypes.Add("Search"); }
                return _FeeTypes;
            }
            set
            {
                _FeeTypes = value;
                PropertyChanged(this, new PropertyChangedEventArgs("FeeTypes"));
            }
        }

        public ICommand SelectAllCommand
        {
            get
            {
                return new SimpleDelegateCommand(SelectAll);
            }
        }

        /// <summary>
        /// The first entry decides the direction for all of them: if it is unticked every fee
        /// becomes ticked, otherwise every fee is unticked. For example, with the first ticked and
        /// the rest mixed, one call clears them all.
        /// </summary>
        private void SelectAll()
        {
            if (Fees == null || Fees.Count == 0) { return; }

            bool select = !Fees[0].Selected;

            foreach (FeeDTO Fee in Fees)
            {
                Fee.Selected = select;
            }
        }

        private bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
                }
            }
        }

        public ICommand SelectPathCommand
        {
            get
            {
                return new SimpleDelegateCommand(SelectPath);
            }
        }

        /// <summary>
        /// Only an OK result changes anything: the new folder replaces ImportPath and Fees is
        /// cleared so the list reloads from that folder. Cancelling keeps both as they were, and
        /// the dialog is disposed either way.
        /// </summary>
        private void SelectPath()
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDlg = new System.Windows.Forms.FolderBrowserDialog();
            if (folderBrowserDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ImportPath = folderBrowserDlg.SelectedPath;
                Fees = null;
            }

            folderBrowserDlg.Dispose();
            folderBrowserDlg = null;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private string _importPath = "";
        public string ImportPath
        {
            get { return _importPath; }
            set
            {
                _importPath = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ImportPath"));
                }
            }
        }

        /// <summary>
        /// ImportPath has to be set before anything reads Fees, because the first read scans this
        /// folder and caches the result.
        /// </summary>
        public FeeImportViewModel()
        {
            ImportPath = Properties.Settings.Default.FeeImportPath;
        }

        public ICommand FailCommand
        {
            get
            {
                return new SimpleDelegateCommand(Fail);
            }
        }

        private void Fail()
        {
            NavigationController.CloseFeeImportWindow();
        }

        public ICommand ImportCommand
        {
            get
            {
                return new SimpleDelegateCommand(Import);
            }
        }

        private bool _importGL;
        public bool ImportGL
        {
            get { return _importGL; }
            set
            {
                _importGL = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ImportGL"));
                }
            }
        }

        /// <summary>
        /// The finally block resets IsBusy on every path, including when the service throws. In
        /// that case fees already sent stay imported, the exception propagates and the window stays
        /// open. The folder is saved to the settings before the nothing-selected check, so it is
        /// remembered even when no fee was ticked.
        /// </summary>
        private void Import()
        {
            try
            {
                bool imported = false;
                IsBusy = true;
                foreach (FeeDTO Fee in Fees)
                {
                    // Null entries are skipped, and ImportGL is passed unchanged for every fee.
                    if (Fee != null && Fee.Selected)
                    {
                        ServiceAgent.ServiceLocator.FeeCalculationService.ImportFee(Fee, ImportGL);
                        imported = true;
                    }
                }

                Properties.Settings.Default.FeeImportPath = ImportPath;
                Properties.Settings.Default.Save();

                // Returning here leaves the window open so the user can tick fees and try again.
                if (!imported)
                {
                    _messageBoxService.Show("Select Fees To Import", "Nothing Selected");
                    return;
                }
            }
            finally
            {
                IsBusy = false;
            }
            // Reached only after at least one fee was imported; clearing Fees drops the cached
            // list so any later read rescans the folder.
            Fees = null;
            NavigationController.CloseFeeImportWindow();
        }
    }
}
