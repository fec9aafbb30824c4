/*
 * Backs the juror document window: assigning Parms loads the juror and picks a starting document,
 * and SelectedDocument feeds the ImageViewModel that shows that document's images. Commands add,
 * retype and delete documents and link them to a pool or payment batch by editing the juror's
 * in-memory Documents collection and the selected Document. Dialogs are opened through
 * NavigationController and return their choices in parameter objects whose flags or ids decide
 * whether anything changes. Parms must be set before AddDocument, SetPool or SetPayment run, since
 * they read Parms and Juror without checks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.WPF.ClientServices;
using Jury.WPF.Utility;
using Jury.WPF.Views;

namespace Jury.WPF.ViewModels
{
    public class DocumentViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        #region Private Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        DocumentParms _parms;
        /// <summary>
        /// Built lazily by the DocumentTypes getter; null means not yet built.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<DocumentType> _documentTypes = null;
        Juror _juror = null;
        /// <summary>
        /// Backing store for SelectedDocument; null lets the getter fall back to the juror's first
        /// document.
        /// </summary>
        Document _selectedDocument = null;
        ImageViewer.ImageViewModel _imageViewModel;

        #endregion Private Members

        #region Public Properties

        public DocumentParms Parms
        {
            get
            {
                return _parms;
            }
            set
            {
                _parms = value;
                // Setting Juror also clears SelectedDocument, so a document from the previous
                // juror is not left selected while the new one is chosen below.
                Juror = _parms.Juror;
                // An explicit preselected document wins; it is matched by Id so the selected
                // instance is the one in Juror.Documents rather than the object passed in.
                if (_parms.SelectedDocument != null)
                {
                    foreach (var item in Juror.Documents)
                    {
                        if (item.Id == _parms.SelectedDocument.Id)
                        {
                            SelectedDocument = item;
                            break;
                        }
                    }
                }
                else
                {
                    // Otherwise the first document tied to the pool in Parms is chosen; if none
                    // matches, SelectedDocument stays null and its getter falls back to the first
                    // document.
                    foreach (var item in Juror.Documents)
                    {
                        if (item.PoolId == _parms.PoolId)
                        {
                            SelectedDocument = item;
                            break;
                        }
                    }
                }

                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Parms"));
                    // DocTitle is raised because it is derived from Juror, which just changed.
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("DocTitle"));
                }
            }
        }
        public ObservableCollection<DocumentType> DocumentTypes
        {
            get
            {
                // The list is built once from Singleton.DocumentTypes sorted by Description, with
                // a blank entry of Id 0 at index 0 for no type; EditDocument and AddDocument treat
                // any type Id of 0 or less as free text.
                if (_documentTypes == null)
                {
                    _documentTypes = new ObservableCollection<DocumentType>(Singleton.DocumentTypes.OrderBy(t => t.Description));
                    _documentTypes.Insert(0, new DocumentType() { Id = 0, Description = "" });
                }
                return _documentTypes;
            }
            set
            {
                _documentTypes = value;
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("DocumentTypes"));
            }
        }
        public Juror Juror
        {
            get
            {
                return _juror;
            }
            set
            {

                _juror = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Juror"));
                }
                // Clearing the selection here also sets ImageViewModel.ImageCollection to null
                // through the SelectedDocument setter.
                SelectedDocument = null;
            }
        }
        public string DocTitle
        {
            get
            {
                if (Juror == null)
                    return "Documents";
                return "Documents for: " + Juror.FullName;
            }
        }
        public Document SelectedDocument
        {
            get
            {
                // When nothing is selected the first document is taken; this assigns the field
                // directly, so no SelectedDocument notification is raised and
                // ImageViewModel.ImageCollection is not set on this path.
                if (_selectedDocument == null)
                {
                    if (Juror != null && Juror.Documents != null && Juror.Documents.Count > 0)
                    {
                        _selectedDocument = Juror.Documents.ElementAt(0);
                    }
                }

                return _selectedDocument;
            }
            set
            {
                _selectedDocument = value;
                if (this.PropertyChanged != null)
                {
                    // Notification is only sent while a juror is loaded, so clearing the selection
                    // before any juror is set raises nothing.
                    if (Juror != null)
                    {
                        this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedDocument"));
                    }
                }

                // The selected document is handed to the image viewer as its image collection,
                // including null when the selection is cleared.
                ImageViewModel.ImageCollection = _selectedDocument;
            }
        }
        public ImageViewer.ImageViewModel ImageViewModel
        {
            get
            {
                // The viewer is created on first use, and every read sets ReadOnly to false, so a
                // value set elsewhere does not survive the next access.
                if (_imageViewModel == null)
                {
                    _imageViewModel = new ImageViewer.ImageViewModel();
                }

                _imageViewModel.ReadOnly = false;

                return _imageViewModel;
            }

            set
            {
                _imageViewModel = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ImageViewModel"));
                }
            }
        }

        #endregion Public Properties

        #region Public Commands

        public ICommand CancelCommand
        {
            get
            {
                // Each read of a command property builds a new DelegateCommand around its handler.
                return new DelegateCommand(Cancel);
            }
        }
        private void Cancel()
        {
            NavigationController.CloseDocumentWindow();
        }

        public ICommand DeleteDocumentCommand
        {
            get
            {
                return new DelegateCommand(DeleteDocument);
            }
        }
        /// <summary>
        /// Reads through the SelectedDocument getter, so it returns true whenever the juror has any
        /// document, even if none was chosen explicitly.
        /// </summary>
        public bool IsDocumentSelected()
        {
            return SelectedDocument != null;
        }
        private void DeleteDocument()
        {
            if (SelectedDocument == null)
                return;
            // A No answer aborts before any permission check or removal.
            if (_messageBoxService.Show("Are you sure you want to delete this document?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo, DocumentWindow.GetInstance(), false)
                == MessageboxService.GenericMessageBoxResult.No)
                return;

            //If there are Images attached to the document see if they have permission to Delete the Document
            if (SelectedDocument.DocumentImages.Count > 0 && !ServiceAgent.ServiceLocator.PermissionService.DoesHavePermission(RightConstants.AdminDeleteDocument))
            {
                // Only documents with images need the AdminDeleteDocument right; without it an
                // override dialog is shown, and the delete continues only if OverrideSucceeded
                // comes back true.
                var opParms = new OverrideParams();
                opParms.Permissions = RightConstants.AdminDeleteDocument.ToString();
                opParms.Prompt = "Delete Document";
                NavigationController.ShowOverrideWindow(opParms);
                if (!opParms.OverrideSucceeded)
                    return;
            }

            // The document is removed by position; setting SelectedDocument to null afterwards
            // lets the getter pick the new first document, e.g. deleting the second of three
            // leaves the first selected on the next read.
            int idx = Juror.Documents.IndexOf(SelectedDocument);
            Juror.Documents.RemoveAt(idx);
            SelectedDocument = null;
        }

        public ICommand EditDocumentCommand
        {
            get
            {
                return new DelegateCommand(EditDocument);
            }
        }
        private void EditDocument()
        {
            if (SelectedDocument == null)
                return;

            var parms = new SelectDocumentParms();
            // A null DocumentTypeId is looked up as 0; when a matching type exists the dialog
            // opens on that type, otherwise on the document's current free-text description.
            var type = Singleton.DocumentTypes.FirstOrDefault(t => t.Id == SelectedDocument.DocumentTypeId.GetValueOrDefault());
            if (type != null)
            {
                parms.DocumentType = type;
            }
            else
            {
                parms.Description = SelectedDocument.Description;
            }
            // The dialog returns the parameter object; DocumentSet false means the user backed out
            // and the document is left unchanged.
            parms = NavigationController.ShowSelectDocumentWindow(parms);
            if (!parms.DocumentSet)
                return;

            // A real type (Id above 0) overwrites both the type id and the description with the
            // type's own; otherwise the type id becomes 0 and the typed description is used, or
            // misc when IsEmpty reports it empty.
            if (parms.DocumentType != null && parms.DocumentType.Id > 0)
            {
                SelectedDocument.DocumentTypeId = parms.DocumentType.Id;
                SelectedDocument.Description = parms.DocumentType.Description;
            }
            else
            {
                SelectedDocument.DocumentTypeId = 0;
                if (parms.Description.IsEmpty())
                    SelectedDocument.Description = "misc";
                else
                    SelectedDocument.Description = parms.Description;
            }
        }
        public ICommand AddDocumentCommand
        {
            get
            {
                return new DelegateCommand(AddDocument);
            }
        }
        private void AddDocument()
        {
            var parms = new SelectDocumentParms();
            parms = NavigationController.ShowSelectDocumentWindow(parms);
            if (!parms.DocumentSet)
                return;

            // The new document follows the same type-or-description rule as EditDocument.
            Document newDoc = new Document();
            if (parms.DocumentType != null && parms.DocumentType.Id > 0)
            {
                newDoc.DocumentTypeId = parms.DocumentType.Id;
                newDoc.Description = parms.DocumentType.Description;
            }
            else
            {
                if (parms.Description.IsEmpty())
                    newDoc.Description = "misc";
                else
                    newDoc.Description = parms.Description;
            }
            // The document is tied to the pool juror and pool only when Parms carries a pool-juror
            // id above 0; otherwise those ids keep their defaults.
            if (Parms.PoolJurorId > 0)
            {
                newDoc.PoolJurorId = Parms.PoolJurorId;
                newDoc.PoolId = Parms.PoolId;
                newDoc.OnPoolJurorIdChanged();
            }
            // Sequence continues the juror's numbering from the count, e.g. three existing
            // documents give the new one Sequence 4.
            newDoc.Sequence = Juror.Documents.Count + 1;
            Juror.Documents.Add(newDoc);
            // Selecting the new document also shows it in the image viewer.
            SelectedDocument = newDoc;
        }
        private void ChangePaymentID()
        {
        }
        /// <summary>
        /// Handles a closed text prompt by adding a document whose description is the trimmed
        /// prompt text; a null or blank result adds nothing, and pool linking and sequencing follow
        /// AddDocument.
        /// </summary>
        void OnPromptClosed(object sender, Telerik.Windows.Controls.WindowClosedEventArgs e)
        {
            if (e.PromptResult != null && e.PromptResult.NullSafeTrim() != string.Empty)
            {
                string miscDescription = "";
                miscDescription = e.PromptResult.NullSafeTrim();
                if (miscDescription.IsEmpty() == false)
                {
                    Document newDoc = new Document();
                    newDoc.Description = miscDescription;
                    if (Parms.PoolJurorId > 0)
                    {
                        newDoc.PoolJurorId = Parms.PoolJurorId;
                        newDoc.PoolId = Parms.PoolId;
                        newDoc.OnPoolJurorIdChanged();
                    }
                    newDoc.Sequence = Juror.Documents.Count + 1;
                    Juror.Documents.Add(newDoc);
                    SelectedDocument = newDoc;
                }
            }
        }

        public ICommand SetPoolCommand
        {
            get
            {
                return new DelegateCommand(SetPool);
            }
        }
        private void SetPool()
        {
            if (SelectedDocument == null)
                return;

            // poolJuror stays 0 when the juror is not on the chosen pool, so the document then
            // gets the pool id with no pool-juror id.
            long poolJuror = 0;
            // BrowsePool returns 0 when the search is cancelled or no pool is picked, which
            // aborts.
            long pool = BrowsePool();
            if (pool == 0)
                return;

            Pool p = null;

            p = ServiceAgent.ServiceLocator.PoolService.ById(pool);
            if (p != null)
            {
                // Jurors are loaded onto the pool so its PoolJurors can be searched for the
                // current juror; a pool juror with a null JurorId is compared as 0.
                p = ServiceAgent.ServiceLocator.VenireService.LoadJurors(p);
            }
            if (p != null)
            {
                var poolj = p.PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == Juror.Id);
                if (poolj != null)
                {
                    poolJuror = poolj.Id;
                }
            }
            SelectedDocument.PoolJurorId = poolJuror;
            SelectedDocument.PoolId = pool;
            // OnPoolJurorIdChanged is called only after both ids are written.
            SelectedDocument.OnPoolJurorIdChanged();
        }

        public ICommand ClearPoolIdCommand
        {
            get
            {
                return new DelegateCommand(ClearPoolId);
            }
        }
        private void ClearPoolId()
        {
            if (SelectedDocument == null)
                return;

            // Both links are cleared to 0 rather than null.
            SelectedDocument.PoolJurorId = 0;
            SelectedDocument.PoolId = 0;
            SelectedDocument.OnPoolJurorIdChanged();
        }

        public ICommand SetPaymentCommand
        {
            get
            {
                return new DelegateCommand(SetPayment);
            }
        }
        private void SetPayment()
        {
            if (SelectedDocument == null)
                return;

            long paybatch = 0;

            // The payment search is opened for this juror only, with the juror id locked.
            var pmParms = new SearchPaymentsParms() { JurorID = Juror.Id, CanChangeJurorID = false };
            pmParms = NavigationController.ShowSearchPaymentsView(pmParms);
            // A null result or a PaymentID of 0 or less counts as no choice and leaves the
            // document unchanged.
            if (pmParms == null || pmParms.PaymentID <= 0)
                paybatch = 0;
            else
                paybatch = pmParms.PaymentID;

            if (paybatch == 0)
                return;

            SelectedDocument.PaymentBatchId = paybatch;
            // OnPoolJurorIdChanged is also called after a payment batch is set.
            SelectedDocument.OnPoolJurorIdChanged();
        }

        public ICommand ClearPaymentIdCommand
        {
            get
            {
                return new DelegateCommand(ClearPaymentId);
            }
        }
        private void ClearPaymentId()
        {
            if (SelectedDocument == null)
                return;

            // Unlike ClearPoolId, this sets only the batch id and calls no change hook.
            SelectedDocument.PaymentBatchId = 0;
        }

        #endregion Public Commands

        #region Private Methods

        /// <summary>
        /// Opens the pool search locked to the current juror and returns the chosen PoolID, or 0
        /// when the dialog returns null or a PoolID of 0 or less.
        /// </summary>
        private long BrowsePool()
        {
            long newPoolId = 0;

            var parms = new SearchPoolsParms() { JurorID = Juror.Id, CanChangeJurorID = false };
            parms = NavigationController.ShowSearchPoolsWindow(parms);
            if (parms == null || parms.PoolID <= 0)
                newPoolId = 0;
            else
                newPoolId = parms.PoolID;

            return newPoolId;
        }

        #endregion Private Methods
    }
}
