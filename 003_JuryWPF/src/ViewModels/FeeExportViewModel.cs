/*
 * Backs a fee export window. The user ticks fees in a list loaded lazily from the fee service
 * sorted by code, chooses a folder, and runs Export. Export writes one XML file per selected fee
 * into ExportPath, named from the fee's file-safe description, after copying the fee into a DTO
 * and attaching the GL number record to each disbursement that references one. The chosen folder
 * is saved to application settings on export and used to prefill the path the next time the view
 * model is built. The window closes only if at least one fee was selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jury.WPF.Utility;
using System.ComponentModel;
using Jury.Domain.Entities;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Telerik.Windows.Controls.DragDrop;
using Jury.WPF.Views.UserControls;
using System.Windows.Forms;

namespace Jury.WPF.ViewModels
{
    public class FeeExportViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Stays null until the Fees getter first loads it.
        /// </summary>
        ObservableCollection<Fee> _Fees;
        ObservableCollection<User> _users;
        private bool _isBusy;

        public event PropertyChangedEventHandler PropertyChanged;

        private String _exportPath = "";
    
        public FeeExportViewModel()
        {
            // Prefills the folder with the path saved by the last export.
            this.ExportPath = Properties.Settings.Default.FeeExportPath;
        }

        //---------------
        public ObservableCollection<Fee> Fees
        {
            get
            {
                if (_Fees == null)
                {
                    // First read loads every fee ordered by Code; later reads return the same
                    // collection, so Selected flags persist while the window is open.
                    _Fees = new ObservableCollection<Fee>(ServiceAgent.ServiceLocator.FeeService.GetAll().OrderBy(t => t.Code));
                }
                return _Fees;
            }
            set
            {
                _Fees = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Fees"));
            }
        }
        //--------------------
        public ObservableCollection<User> Users
        {
            get
            {
                if (_users == null)
                {
                    // Loaded on first read from the user service, in the order the service
                    // returns.
                    _users = new ObservableCollection<User>(ServiceAgent.ServiceLocator.UserService.GetAll());
                }
                return _users;
            }
            set
            {
                _users = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Users"));
            }
        }
        //-----------------------------
        #region SelectAllCommand Command
        //---------
        public ICommand SelectAllCommand
        {

            get
            {

                return new SimpleDelegateCommand(this.SelectAll);

            }
        }
        //---------------
        private void SelectAll()
        {
            // Nothing to toggle on a null or empty list.
            if (this.Fees == null || this.Fees.Count == 0)
                return;

            // All rows follow the first one: if it is ticked every fee is unticked, otherwise
            // every fee is ticked, so a mixed list becomes uniform in one click.
            bool newval = !this.Fees[0].Selected;
            foreach (Fee fee in this.Fees)
            {
                fee.Selected = newval;
            }
        }
        #endregion
        //-------------------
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
        //-------------------------------------------------
        #region ExportCommand Command
        public ICommand ExportCommand
        {
            get
            {
                return new SimpleDelegateCommand(this.Export);
            }
        }
        //----------------------
        private void Export()
        {
            bool anythingSelected = false;
            // Checked before any work, so no file is attempted without a folder.
            if (ExportPath.IsEmpty())
            {
                _messageBoxService.Show("Export Path Not Set", "Missing Path");
                return;
            }

            try
            {
                this.IsBusy = true;

                foreach (Fee b in this.Fees)
                {
                    if (b.Selected)
                    {
                        this.ExportFee(b);
                        anythingSelected = true;
                    }
                }
                // Runs before the nothing-selected check, so the folder is saved even when no fee
                // was exported.
                Properties.Settings.Default.FeeExportPath = ExportPath;
                Properties.Settings.Default.Save();
            }
            finally
            {
                // Cleared in finally so a failing file write does not leave the window busy; the
                // exception still propagates and skips the close.
                this.IsBusy = false;
            }
            // The window stays open so the user can tick fees and try again.
            if (!anythingSelected)
            {
                _messageBoxService.Show("Please Selected Fees to Export", "Nothing Selected");
                return;
            }

            NavigationController.CloseFeeExportWindow();
        }

        #endregion

        //--------------
        public ICommand SelectPathCommand
        {
            get
            {
                return new SimpleDelegateCommand(this.SelectPath);
            }
        }
        //---------
        private void SelectPath()
        {
            // WinForms folder picker; ExportPath changes only when the user confirms with OK.
            var dialog = new System.Windows.Forms.FolderBrowserDialog();

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.ExportPath = dialog.SelectedPath;
            }
            dialog.Dispose();
            dialog = null;
        }
        //-----------
        public String ExportPath
        {
            get { return _exportPath; }
            set
            {
                _exportPath = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ExportPath"));
            }
        }

        #region ExportEdit Methods

        private void ExportFee(Fee fee)
        {
            // Works on a DTO copy so GL details can be attached for the file without changing the
            // Fee entity.
            Domain.DTOs.FeeDTO exportFee = Domain.DTOs.FeeDTO.GetDTOFromDomainEntity(fee);
            foreach (Domain.DTOs.FeeDisbursementDTO d in exportFee.FeeDisbursements)
            {
                // A null or zero GL id means no GL number, so no lookup runs; an id with no
                // matching record also leaves GL unset.
                if (d.GLNumberId.GetValueOrDefault(0) > 0)
                {
                    GLNumber gln = ServiceAgent.ServiceLocator.GLNumberService.ById(d.GLNumberId.GetValueOrDefault(0));
                    if (gln != null)
                        d.GL = Domain.DTOs.GLNumberDTO.GetDTOFromDomainEntity(gln);
                }
            }
            String fileName = ExportPath;
            // Adds a trailing backslash so the name joins correctly, e.g. "C:\Exports" becomes
            // "C:\Exports\" and the file "C:\Exports\<description>.xml".
            if (!fileName.EndsWith(@"\"))
                fileName += @"\";
            
            // Creates the folder, with any missing parent folders, when it does not exist yet.
            if (!System.IO.Directory.Exists(fileName))           
                System.IO.Directory.CreateDirectory(fileName);
            
            fileName = fileName + fee.FileSafeDescription + ".xml";
            // An earlier file with the same name is deleted first; two selected fees with the same
            // file-safe description leave only the later fee's file.
            if (System.IO.File.Exists(fileName))
                System.IO.File.Delete(fileName);
                
            
            exportFee.SaveToXML(fileName);
        }

        #endregion

        public ICommand FailCommand
        {
            get
            {
                return new SimpleDelegateCommand(this.Fail);
            }
        }

        private void Fail()
        {
            // Closes without exporting or saving the path.
            NavigationController.CloseFeeExportWindow();
        }


    }
}
