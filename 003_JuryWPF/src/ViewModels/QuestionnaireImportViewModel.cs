/*
 * Reads every .xml file in a chosen folder into questionnaire DTOs and shows them for ticking.
 * Each ticked one goes to the questionnaire management service to be imported. The folder starts
 * from user settings. Choosing a new folder clears Questionnaires, so the next read of that
 * property reloads from disk through GetQuestionnaires. Import saves the folder back to settings;
 * if nothing was ticked, it shows a message and keeps the window open. Otherwise it drops the
 * loaded list and closes the window.
 */
using Jury.Domain.DTOs;
using Jury.Domain.Entities;
using Jury.WPF.Properties;
using Jury.WPF.Utility;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace Jury.WPF.ViewModels
{
    public class QuestionnaireImportViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private QuestionnaireDTO _selectedQuestionnaire;
        private ObservableCollection<QuestionnaireDTO> _Questionnaires;
        private ObservableCollection<User> _users;
        private ObservableCollection<string> _QuestionnaireTypes;
        private bool _isBusy;
        private bool _importGL;
        public event PropertyChangedEventHandler PropertyChanged;

        public QuestionnaireImportViewModel()
        {
            this.ImportPath = Settings.Default.QuestionnaireImportPath;
        }

        public QuestionnaireDTO SelectedQuestionnaire
        {
            get
            {
                // Falls back to the first loaded DTO when none is chosen, and reading
                // Questionnaires here may trigger the folder scan. With an empty folder the value
                // stays null.
                if (_selectedQuestionnaire == null && Questionnaires != null && Questionnaires.Count > 0)
                {
                    _selectedQuestionnaire = Questionnaires[0];
                }
                return _selectedQuestionnaire;
            }
            set
            {
                _selectedQuestionnaire = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedQuestionnaire"));
            }
        }

        /// <summary>
        /// An empty ImportPath yields an empty list without touching the disk. A folder that does
        /// not exist is created, so the scan then finds no files instead of failing.
        /// </summary>
        private List<QuestionnaireDTO> GetQuestionnaires()
        {
            if (ImportPath.IsEmpty())
            {
                return new List<QuestionnaireDTO>();
            }

            List<QuestionnaireDTO> NewQuestionnaires = new List<QuestionnaireDTO>();
            QuestionnaireDTO NewQuestionnaire = null;

            string FullPath = this.ImportPath;

            if (!System.IO.Directory.Exists(FullPath))
            {
                System.IO.Directory.CreateDirectory(FullPath);
            }

            // Only the top folder is searched, because GetFiles with a pattern and no SearchOption
            // looks in that directory alone. Each matching file becomes one DTO, in the order
            // GetFiles returns them.
            foreach (string FileName in System.IO.Directory.GetFiles(FullPath, "*.xml"))
            {
                NewQuestionnaire = QuestionnaireDTO.LoadXMLFromFile(FileName);
                NewQuestionnaires.Add(NewQuestionnaire);
            }

            return NewQuestionnaires;
        }

        public ObservableCollection<QuestionnaireDTO> Questionnaires
        {
            get
            {
                // The list is built lazily from GetQuestionnaires, so setting it to null makes the
                // next read rescan ImportPath.
                if (_Questionnaires == null)
                {
                    _Questionnaires = new ObservableCollection<QuestionnaireDTO>(GetQuestionnaires());
                }
                return _Questionnaires;
            }
            set
            {
                _Questionnaires = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("Questionnaires"));
            }
        }

        public ObservableCollection<User> Users
        {
            get
            {
                if (_users == null)
                {
                    _users = new ObservableCollection<Domain.Entities.User>(ServiceAgent.ServiceLocator.UserService.GetAll());
                }
                return _users;
            }
            set
            {
                _users = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("Users"));
            }
        }

        public ObservableCollection<string> QuestionnaireTypes
        {
            get
            {
                // A fixed pair of type names, built once on the first read.
                if (_QuestionnaireTypes == null)
                {
                    _QuestionnaireTypes = new ObservableCollection<string>();
                    _QuestionnaireTypes.Add("Crystal");
                    _QuestionnaireTypes.Add("Search");
                }
                return _QuestionnaireTypes;
            }
            set
            {
                _QuestionnaireTypes = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("QuestionnaireTypes"));
            }
        }

        public ICommand SelectAllCommand
        {
            get
            {
                return new SimpleDelegateCommand(() => SelectAll());
            }
        }

        /// <summary>
        /// Uses the same toggle as the export window: the first row's Selected flag decides for
        /// all. Rows [ticked, unticked] both end unticked.
        /// </summary>
        private void SelectAll()
        {
            if (this.Questionnaires == null || this.Questionnaires.Count == 0)
            {
                return;
            }

            bool NewValue = !this.Questionnaires[0].Selected;
            foreach (QuestionnaireDTO Questionnaire in this.Questionnaires)
            {
                Questionnaire.Selected = NewValue;
            }
        }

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
                    this.PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
                }
            }
        }

        #region Commands
        public ICommand SelectPathCommand
        {
            get
            {
                return new SimpleDelegateCommand(() => SelectPath());
            }
        }

        /// <summary>
        /// Nulling Questionnaires after a new folder is chosen raises a change for the list, so the
        /// view reads it again and gets the new folder's files. A cancelled dialog keeps both the
        /// path and the current list.
        /// </summary>
        private void SelectPath()
        {
            System.Windows.Forms.FolderBrowserDialog FileDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (FileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.ImportPath = FileDialog.SelectedPath;
                this.Questionnaires = null;
            }
            FileDialog.Dispose();
            FileDialog = null;
        }
        #endregion
    
        #region Getter and setter for the property ImportPath

        private string _importPath = "" ;

        public string ImportPath
        {
            get
            {
                return _importPath;
            }

            set
            {
                _importPath = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ImportPath"));
                }
            }
        }

        #endregion
    
        #region Commands
        public ICommand FailCommand
        {
            get
            {
                return new SimpleDelegateCommand(() => Fail());
            }
        }

        /// <summary>
        /// Closes without importing anything or saving the folder.
        /// </summary>
        private void Fail()
        {
            NavigationController.CloseQuestionnaireImportWindow();
        }
        #endregion
    
        #region Commands
        public ICommand ImportCommand
        {
            get
            {
                return new SimpleDelegateCommand(() => Import());
            }
        }

        public bool ImportGL
        {
            get
            {
                return _importGL;
            }
            set
            {
                _importGL = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ImportGL"));
                }
            }
        }

        private void Import()
        {
            try
            {
                // Each ticked, non-null DTO is sent to the service in turn. If a call throws, the
                // finally still clears IsBusy, the folder is not saved and the exception leaves
                // this method.
                bool QuestionnaireSelected = false;
            
                this.IsBusy = true;

                foreach (QuestionnaireDTO Questionnaire in this.Questionnaires)
                {
                    if (Questionnaire != null && Questionnaire.Selected)
                    {
                        ServiceAgent.ServiceLocator.QuestionnaireManagementService.ImportQuestionnaire(Questionnaire);
                        QuestionnaireSelected = true;
                    }
                }

                // The folder is saved before the selection check, so it is kept even when nothing
                // was imported.
                Jury.WPF.Properties.Settings.Default.QuestionnaireImportPath = this.ImportPath;
                Jury.WPF.Properties.Settings.Default.Save();

                // Returning inside the try still runs the finally, so IsBusy is cleared and the
                // window stays open with the list as loaded.
                if (!QuestionnaireSelected)
                {
                    _messageBoxService.Show("Select Questionnaires To Import", "Nothing Selected");
                    return;
                }
            }
            finally
            {
                this.IsBusy = false;
            }
            // Clearing the list means any later read of Questionnaires rescans the folder instead
            // of reusing the ticked DTOs.
            this.Questionnaires = null;
            NavigationController.CloseQuestionnaireImportWindow();
        }
        #endregion
    }
}
