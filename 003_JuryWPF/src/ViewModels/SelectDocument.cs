/*
 * Provides a document type picker whose input and result travel in a shared SelectDocumentParms
 * object. The caller sets Parms, optionally with a preselected type. The view model then builds
 * the list of active types, makes sure the preselected one is present and selects it. Succeed
 * writes the chosen type back with DocumentSet true and Fail clears it with DocumentSet false.
 * Both close the window, so the caller reads the outcome from the same Parms instance afterwards.
 */
using Jury.Domain.DTOs;
using Jury.Domain.Entities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Jury.WPF.Utility;

namespace Jury.WPF.ViewModels
{
    /// <summary>
    /// Carries the preselected type in, and the chosen type plus the DocumentSet flag out.
    /// </summary>
    public class SelectDocumentParms
    {
        public DocumentType DocumentType { get; set; }
        public bool DocumentSet { get; set; }
        public string Description { get; set; }
    }

    public class SelectDocumentViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private SelectDocumentParms _parms = null;
        private ObservableCollection<DocumentType> _DocumentTypes;
        private DocumentType _selectedDocumentType;

        /// <summary>
        /// The empty handler means the event is never null, so setters here raise it without null
        /// checks.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Raising DocumentTypes after storing _parms lets bindings read the list now that it can
        /// be built. When no entry has the preselected Id, such as for a type that is no longer
        /// active, that type is appended. The loop then selects the list's own instance with that
        /// Id, so the selection is always an object contained in DocumentTypes.
        /// </summary>
        public SelectDocumentParms Parms
        {
            set
            {
                _parms = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
                PropertyChanged(this, new PropertyChangedEventArgs("DocumentTypes"));

                if (_parms != null && _parms.DocumentType != null)
                {
                    if (!DocumentTypes.Any(t => t.Id == _parms.DocumentType.Id))
                    {
                        DocumentTypes.Add(_parms.DocumentType);
                    }

                    foreach (DocumentType folder in DocumentTypes)
                    {
                        if (folder.Id == _parms.DocumentType.Id)
                        {
                            SelectedDocumentType = folder;
                            return;
                        }
                    }
                }
            }

            get
            {
                return _parms;
            }
        }


        public ObservableCollection<DocumentType> DocumentTypes
        {
            set
            {
                _DocumentTypes = value;
                PropertyChanged(this, new PropertyChangedEventArgs("DocumentTypes"));
            }

            // Stays null until Parms is set. After that it holds the active types ordered by
            // Description, with a blank entry inserted at index 0. Once built, it is reused even
            // if Parms is assigned again.
            get
            {
                if (_DocumentTypes == null)
                {
                    if (Parms != null)
                    {
                        _DocumentTypes = new ObservableCollection<DocumentType>(Singleton.DocumentTypes.Where(t => t.Active.GetValueOrDefault()).OrderBy(t => t.Description));
                        _DocumentTypes.Insert(0, new DocumentType() { Description = "" });
                    }
                }

                return _DocumentTypes;
            }
        }

        public DocumentType SelectedDocumentType
        {
            set
            {
                _selectedDocumentType = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedDocumentType"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowDescription"));
            }

            get
            {
                return _selectedDocumentType;
            }
        }


        /// <summary>
        /// True when no type is chosen or the chosen one has Id 0. SelectedDocumentType raises its
        /// notification so bindings re-evaluate it.
        /// </summary>
        public bool ShowDescription
        {
            get
            {
                return (SelectedDocumentType == null || SelectedDocumentType.Id == 0);
            }
        }

        

        public ICommand SucceedCommand
        {
            get
            {
                return new SimpleDelegateCommand(Succeed);
            }
        }

        /// <summary>
        /// Parms must have been set before this runs; the chosen type may be the blank entry.
        /// </summary>
        private void Succeed()
        {
            Parms.DocumentSet = true;
            Parms.DocumentType = SelectedDocumentType;
            NavigationController.CloseSelectDocumentWindow();
        }


        public ICommand FailCommand
        {
            get
            {
                return new SimpleDelegateCommand(Fail);
            }
        }

        /// <summary>
        /// Resets the result so the caller sees no document chosen.
        /// </summary>
        private void Fail()
        {
            Parms.DocumentSet = false;
            Parms.DocumentType = null;
            NavigationController.CloseSelectDocumentWindow();
        }
    }
}
