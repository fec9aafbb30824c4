/*
 * Lists questionnaires from the questionnaire service, lets the user tick some and choose a
 * folder, and writes each ticked one there as an XML file. Export walks the loaded list and hands
 * each selected entity to ExportQuestionnaire, which converts it to a DTO and saves it. Export
 * then stores the folder in user settings, and the constructor reads it back from there.
 * SelectPath replaces the folder, and IsBusy brackets the export for the view. The window closes
 * only when at least one questionnaire was exported.
 */
using Jury.Domain.DTOs;
using Jury.Domain.Entities;
using Jury.WPF.Properties;
using Jury.WPF.Utility;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Data;

namespace Jury.WPF.ViewModels
{
    public class QuestionnaireExportViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private ObservableCollection<Questionnaire> _Questionnaires;
        private ObservableCollection<User> _users;
        private bool _isBusy;

        public event PropertyChangedEventHandler PropertyChanged;

        public QuestionnaireExportViewModel()
        {
            this.ExportPath = Settings.Default.QuestionnaireExportPath;
        }

        public ObservableCollection<Questionnaire> Questionnaires
        {
            get
            {
                // The list is loaded on the first read and sorted by Name. Later reads reuse the
                // same collection, so the Selected flags the user sets survive until the property
                // is replaced.
                if (_Questionnaires == null)
                {
                    _Questionnaires = new ObservableCollection<Questionnaire>(ServiceAgent.ServiceLocator.QuestionnaireService.GetAll().OrderBy(t => t.Name));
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

        public ICommand SelectAllCommand
        {
            get
            {
                return new SimpleDelegateCommand(() => SelectAll());
            }
        }

        /// <summary>
        /// Toggles every row together, driven by the first row. If the first row is ticked, every
        /// row is cleared; otherwise every row is ticked, whatever the others were. Rows [unticked,
        /// ticked, ticked] all end ticked. The early return on an empty list also keeps the [0]
        /// index in range.
        /// </summary>
        private void SelectAll()
        {
            if (this.Questionnaires == null || this.Questionnaires.Count == 0)
            {
                return;
            }

            bool NewValue = !this.Questionnaires[0].Selected;
            foreach (Questionnaire Questionnaire in this.Questionnaires)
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
        public ICommand ExportCommand
        {
            get
            {
                return new SimpleDelegateCommand(() => Export());
            }
        }

        private void Export()
        {
            bool QuestionnaireSelected = false;

            // An empty path stops here, before any file work and before IsBusy is raised.
            if (this.ExportPath.IsEmpty())
            {
                _messageBoxService.Show("Export Path Not Set", "Missing Path");
                return;
            }

            // The finally clears IsBusy even when writing a file throws. In that case the path is
            // not saved and the exception leaves this method.
            try
            {
                this.IsBusy = true;

                foreach (Questionnaire Questionnaire in this.Questionnaires)
                {
                    if (Questionnaire.Selected)
                    {
                        ExportQuestionnaire(Questionnaire);
                        QuestionnaireSelected = true;
                    }
                }

                // The folder is remembered even when nothing was ticked, because this runs before
                // the selection check below.
                Jury.WPF.Properties.Settings.Default.QuestionnaireExportPath = this.ExportPath;
                Jury.WPF.Properties.Settings.Default.Save();
            }
            finally
            {
                this.IsBusy = false;
            }

            // The message appears only after IsBusy is cleared, and the window stays open so the
            // user can tick rows.
            if (!QuestionnaireSelected)
            {
                _messageBoxService.Show("Please Selected Questionnaires to Export", "Nothing Selected");
                return;
            }

            NavigationController.CloseQuestionnaireExportWindow();
        }
        #endregion

        #region Commands
        public ICommand SelectPathCommand
        {
            get
            {
                return new SimpleDelegateCommand(() => SelectPath());
            }
        }

        /// <summary>
        /// Cancelling the dialog leaves ExportPath unchanged, and the dialog is disposed either
        /// way.
        /// </summary>
        private void SelectPath()
        {
            System.Windows.Forms.FolderBrowserDialog FileDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (FileDialog.ShowDialog()== System.Windows.Forms.DialogResult.OK)
            {
                this.ExportPath = FileDialog.SelectedPath;
            }
            FileDialog.Dispose();
            FileDialog = null;
        }
        #endregion

        #region Getter and setter for the property ExportPath

        private string _exportPath = "" ;

        public string ExportPath
        {
            get
            {
                return _exportPath;
            }

            set
            {
                _exportPath = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ExportPath"));
                }
            }
        }

        #endregion

        /// <summary>
        /// Builds the target from the folder, a backslash when one is missing, the questionnaire's
        /// FileSafeDescription and .xml. A folder C:\Out with description Intake gives
        /// C:\Out\Intake.xml. The folder is created if it is absent, and an existing file of that
        /// name is deleted first. So a second export with the same description replaces the earlier
        /// file.
        /// </summary>
        private void ExportQuestionnaire(Questionnaire Questionnaire)
        {
            QuestionnaireDTO DTO = QuestionnaireDTO.GetDTOFromDomainEntity(Questionnaire);

            string FullPath = ExportPath;
            if (!FullPath.EndsWith("\\"))
            {
                FullPath += "\\";
            }

            if (!System.IO.Directory.Exists(FullPath))
            {
                System.IO.Directory.CreateDirectory(FullPath);
            }

            FullPath = FullPath + Questionnaire.FileSafeDescription + ".xml";
            if (System.IO.File.Exists(FullPath))
            {
                System.IO.File.Delete(FullPath);
            }

            DTO.SaveToXML(FullPath);
        }

        #region Commands
        public ICommand FailCommand
        {
            get
            {
                return new SimpleDelegateCommand(() => Fail());
            }
        }

        /// <summary>
        /// Closes without exporting anything or saving the path.
        /// </summary>
        private void Fail()
        {
            NavigationController.CloseQuestionnaireExportWindow();
        }
        #endregion

    }
}
