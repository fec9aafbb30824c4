/*
 * Drives a paged document image viewer: it holds an image collection, tracks a 1-based current
 * page, loads that page's bytes through the image management service, and exposes commands for
 * navigation, importing, scanning, replacing, deleting, reordering, exporting and editing. Most
 * visual work is not done here. Those commands publish an ImageAction event that carries the
 * operation and this view model. Navigation commands, imports and deletions end in UpdateImage,
 * which rebuilds PageInfo, CurrentImage and ImageSource and then publishes an UpdateImage action.
 * Imports and scans share state: _scanType picks the source in GetImportFile, and
 * _modifyImageAction tells CompleteScan whether bytes append, insert, replace a page or replace
 * everything.
 */
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.Infrastructure.CrossCutting.Utilities.Imaging;
using Jury.Infrastructure.CrossCutting.Utilities.ImageManipulation;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.Infrastructure.CrossCutting.Utilities.PDFToTif;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Collections.Generic;
using System;
using System.Windows.Input;
using System.Windows.Threading;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Telerik.Windows.Controls;
using Jury.WPF.ViewModels;
using ViewModelBase = Jury.WPF.Utility.ViewModelBase;
using DelegateCommand = Jury.WPF.Utility.DelegateCommand;

namespace Jury.WPF.ImageViewer
{
    /// <summary>
    /// Raises its own PropertyChanged event for each bindable property. Computed properties such as
    /// IsEnabled, NotReadOnly, HideFromWeb and SaveRotateVisibility are refreshed only when the
    /// setter of the field they read raises their names explicitly alongside its own.
    /// </summary>
    public class ImageViewModel : ViewModelBase, INotifyPropertyChanged
    {
        bool _isBusy, _reorderMode, _isReadOnly, _annotateMode;
        /// <summary>
        /// _page is 1-based and is matched against IImage.ImageSequence in UpdateImage, so page N
        /// shows the image whose sequence is N. The navigation methods move it only within 1 and
        /// the image count.
        /// </summary>
        int _page = 1;
        string _pageInfo = "";
        private IImages _imageCollection = null;
        private IImage _currentImage = null;
        private byte[] _imageSource = null;
        private DocumentImageSaveProps _diProps = null;
        private Visibility _selectionVisible = Visibility.Collapsed;
        /// <summary>
        /// Chooses the source that GetImportFile reads from. ImportFile, Scan, ScanDuplex and
        /// ScanUI set it before calling AddImageCheck.
        /// </summary>
        ScanType _scanType;
        /// <summary>
        /// Remembers which edit started an import. CompleteScan receives scanner bytes apart from
        /// the command that asked for them, and uses this value to route them to append, insert,
        /// replace or replace-all.
        /// </summary>
        ModifyImageAction _modifyImageAction;
        /// <summary>
        /// A value of -1 means no rotation is pending. UpdateImage and UpdateSourceImageFromControl
        /// reset it, and SaveRotateVisibility shows the save button only for values above 0.
        /// </summary>
        int _rotated = -1;
        public event PropertyChangedEventHandler PropertyChanged;

        public ImageViewModel()
        {
            // Design-mode instances never attach to runtime events.
            if (!NavigationController.IsInDesignMode)
            {
                SubScribeToEvents();
            }
        }
        private void SubScribeToEvents()
        {
        }
        public override void UnSubscribeToEvents()
        {
        }
        public static void DoEvents()
        {
            // Invoking an empty delegate synchronously at Background priority returns only after
            // the dispatcher has run queued work of higher priority, such as layout and rendering.
            // This lets a busy indicator set just before appear ahead of a long synchronous step.
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
        }
        public bool IsBusy
        {
            get { return _isBusy; }
            // Each set publishes ShowBusy with the new value, even when it is unchanged. As a
            // result, every try/finally pair that sets true and then false toggles the shared
            // indicator again.
            set
            {
                _isBusy = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
                }
                if (_isBusy)
                {
                    GetEvent<ShowBusy>().Publish(true);
                }
                else
                {
                    GetEvent<ShowBusy>().Publish(false);
                }
            }
        }
        public int Page
        {
            get { return _page; }
            set
            {
                _page = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Page"));
            }
        }
        public IImages ImageCollection
        {
            get { return _imageCollection; }
            // A new collection always returns to page 1 and hides the add-options panel before
            // UpdateImage loads the first page. Setting the field directly raises no Page
            // notification; PageInfo is refreshed by UpdateImage instead.
            set
            {
                _imageCollection = value;
                _page = 1;
                OptionsVisible = Visibility.Collapsed;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ImageCollection"));
                }
                UpdateImage();
            }
        }
        public IImage CurrentImage
        {
            get { return _currentImage; }
            set
            {
                _currentImage = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentImage"));
                    PropertyChanged(this, new PropertyChangedEventArgs("HideFromWeb"));
                }
            }
        }
        /// <summary>
        /// Read-only. The bytes are replaced only inside UpdateImage, which raises this property
        /// from its finally block.
        /// </summary>
        public byte[] ImageSource
        {
            get { return _imageSource; }
        }
        /// <summary>
        /// Rebuilds the view of the current page from _page. It clears the old bytes and pending
        /// rotation, leaves annotate mode (which also publishes ClearAnnotations), finds the image
        /// whose ImageSequence equals _page, and fetches its bytes from the image management
        /// service. With 5 images and _page 2, PageInfo becomes "2 of 5".
        /// </summary>
        private void UpdateImage()
        {
            try
            {
                TraceLogging.LogInfo("UpdateImage - Start");
                IsBusy = true;
                _imageSource = null;
                this.Rotated = -1;
                if (_annotateMode)
                {
                    CancelAnnotateMode();
                }
                // An empty or missing collection shows "0 of 0" with no current image. The return
                // still runs the finally block, so listeners still get the ImageSource change and
                // the UpdateImage action.
                if(ImageCollection == null || ImageCollection.Images.Count()==0)
                {
                    PageInfo = "0 of 0";
                    CurrentImage = null;
                    return;
                }
                PageInfo = _page.ToString() + " of " + ImageCollection.Images.Count().ToString();
                CurrentImage = ImageCollection.Images.Where(t => t.ImageSequence == _page).FirstOrDefault();
                // If no image carries this sequence number, both CurrentImage and ImageSource stay
                // null, which disables every command guarded by ImageIsLoaded.
                if (CurrentImage == null)
                    return;
                TraceLogging.LogInfo("UpdateImage - " + CurrentImage.ToString());
                _imageSource = ServiceLocator.ImageManagementService.GetImage(CurrentImage);
                if (_imageSource == null)
                {
                    TraceLogging.LogInfo("UpdateImage - byte count=null");
                }
                else
                {
                    TraceLogging.LogInfo("UpdateImage - byte count=" + _imageSource.Length.ToString());
                }
            }
            finally
            {
                // Runs on every path, including the early returns. The view re-reads ImageSource,
                // the UpdateImage action is published, and the busy flag set at the start is
                // cleared.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ImageSource"));
                }
                GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.UpdateImage, this));
                IsBusy = false;
                TraceLogging.LogInfo("UpdateImage - End");
            }
        }
        public string PageInfo
        {
            get { return _pageInfo; }
            set
            {
                _pageInfo = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PageInfo"));
                }
            }
        }
        /// <summary>
        /// Every command getter builds a new DelegateCommand on each access. The CanExecute methods
        /// read the live collection and _page, so no command keeps state of its own.
        /// </summary>
        public ICommand NextPageCommand
        {
            get { return new DelegateCommand(NextPage, NextPageCanExecute); }
        }
        private void NextPage()
        {
            // Repeats NextPageCanExecute, so a direct call on the last page does nothing: with 5
            // images, page 5 stays 5.
            if (ImageCollection == null || ImageCollection.Images.Count() <= _page)
                return;
            _page++;
            UpdateImage();
        }
        public bool NextPageCanExecute()
        {
            if (ImageCollection == null)
                return false;
            return ImageCollection.Images.Count() > _page;
        }
        public ICommand LastPageCommand
        {
            get { return new DelegateCommand(LastPage, LastPageCanExecute); }
        }
        private void LastPage()
        {
            if (ImageCollection == null || ImageCollection.Images.Count() <= _page)
                return;
            // Jumps straight to the image count; for example, page 2 of 7 becomes 7.
            _page = ImageCollection.Images.Count();
            UpdateImage();
        }
        public bool LastPageCanExecute()
        {
            if (ImageCollection == null)
                return false;
            return ImageCollection.Images.Count() > _page;
        }
        public ICommand PrevPageCommand
        {
            get { return new DelegateCommand(PrevPage, PrevPageCanExecute); }
        }
        private void PrevPage()
        {
            if (ImageCollection == null || _page <= 1)
                return;
            _page--;
            UpdateImage();
        }
        public bool PrevPageCanExecute()
        {
            // Depends only on _page and can return true with no collection loaded. PrevPage and
            // FirstPage check the collection themselves.
            return _page > 1;
        }
        public ICommand FirstPageCommand
        {
            get { return new DelegateCommand(FirstPage, FirstPageCanExecute); }
        }
        private void FirstPage()
        {
            if (ImageCollection == null || _page <= 1)
                return;
            _page = 1;
            UpdateImage();
        }
        public bool FirstPageCanExecute()
        {
            return _page > 1;
        }
        public ICommand OpenChoosePageCommand
        {
            get { return new DelegateCommand(OpenChoosePage, OpenChoosePageCanExecute); }
        }
        public bool OpenChoosePageCanExecute()
        {
            if (ImageCollection == null)
                return false;
            return ImageCollection.Images.Count() > 0;
        }
        /// <summary>
        /// Opens a Telerik RadWindow prompt owned by the main window, and the entered text arrives
        /// in OnPromptChoosePageSelection when it closes. A single-page document gets no prompt.
        /// </summary>
        private void OpenChoosePage()
        {
            if (ImageCollection == null || ImageCollection.Images.Count()<=1)
                return;
            DialogParameters dp = new DialogParameters();
            dp.Content = "Navigate to Page #";
            dp.Closed += OnPromptChoosePageSelection;
            dp.Owner = System.Windows.Application.Current.MainWindow;
            dp.Theme = new Expression_DarkTheme();
            RadWindow.Prompt(dp);
        }
        void OnPromptChoosePageSelection(object sender, WindowClosedEventArgs e)
        {
            // A cancelled or empty prompt does nothing. Text that fails to parse leaves intPage at
            // 0, which fails the range check. For example, typing "abc" with 5 pages shows "Item #
            // must be between 1 and 5" and keeps the current page.
            if (e.PromptResult != null && e.PromptResult != string.Empty)
            {
                int intPage = 0;
                int.TryParse(e.PromptResult, out intPage);
                if (intPage < 1 || intPage > ImageCollection.Images.Count())
                {
                    _messageBoxService.Show("Item # must be between 1 and " + ImageCollection.Images.Count().ToString(), "Invalid Page Number", MessageboxService.GenericMessageBoxButton.Ok, null, false);
                    return;
                }
                _page = intPage;
                UpdateImage();
            }
        }
        public ICommand HideOptionsCommand
        {
            get { return new SimpleDelegateCommand(HideOptions); }
        }

        /// <summary>
        /// False while the add-options panel is showing, so bound controls stay disabled until an
        /// option is chosen or HideOptions collapses the panel. The OptionsVisible setter raises
        /// this property.
        /// </summary>
        public bool IsEnabled
        {
            get 
            {
                return OptionsVisible == Visibility.Collapsed;
            }
        }
        private void HideOptions()
        {
            OptionsVisible = Visibility.Collapsed;
        }
        public Visibility OptionsVisible
        {
            get
            {
                return _selectionVisible;
            }
            set
            {
                _selectionVisible = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("OptionsVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsEnabled"));
                }
            }
        }
        public ICommand AddImageCommand
        {
            get { return new DelegateCommand(ImportFile, CanAdd); }
        }
        private void ImportFile()
        {
            _scanType = ScanType.FileImport;
            AddImageCheck();
        }
        /// <summary>
        /// When pages already exist, the code does not import at once. It shows the options panel
        /// so that appending, inserting, replacing a page or replacing everything can be chosen. An
        /// empty collection has nothing to combine with, so the import appends straight away.
        /// </summary>
        private void AddImageCheck()
        {
            if (ImageCollection != null && ImageCollection.Images.Count() > 0)
            {
                OptionsVisible = Visibility.Visible;
                return;
            }
            AppendImages();
        }

        public ICommand AppendImagesCommand
        {
            get { return new SimpleDelegateCommand(AppendImages); }
        }
        /// <summary>
        /// Records Append before importing, so that for scanner sources CompleteScan knows to
        /// append the bytes that arrive later.
        /// </summary>
        private void AppendImages()
        {
            _modifyImageAction = ModifyImageAction.Append;
            AppendImages(false);
        }

        /// <summary>
        /// GetImportFile returns bytes only for a file import. For scan sources it returns null
        /// after publishing the scan request, and ProcessAppendImage then leaves the document
        /// untouched.
        /// </summary>
        private void AppendImages(bool replaceAll)
        {
            HideOptions();
            byte[] ba = GetImportFile();
            ProcessAppendImage(ba, replaceAll);
        }

        /// <summary>
        /// With replaceAll, the existing pages are removed without the confirmation and permission
        /// prompts, because ReplaceEntireDocument checks the right before reaching here; the new
        /// pages are then appended. A null array changes nothing.
        /// </summary>
        private void ProcessAppendImage(byte[] ba, bool replaceAll)
        {
            try
            {
                if (ba != null)
                {
                    IsBusy = true;
                    // Lets the busy indicator render before the synchronous delete, split and save
                    // work begins.
                    ImageViewModel.DoEvents();
                    if (replaceAll)
                    {
                        DeleteAllImages(false);
                    }
                    AddImages(ba, false);
                }      
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// For a file import, reads the chosen file and returns its bytes. A PDF is converted to
        /// TIFF bytes first so that callers can split pages with Tiff.ToSinglePages. A cancelled
        /// dialog or an unsupported extension returns null. Scanner sources publish the matching
        /// scan action and return null at once; CompleteScan accepts scanned bytes for this view
        /// model.
        /// </summary>
        public byte[] GetImportFile()
        {
            switch (_scanType)
            {
                case ScanType.FileImport:
                    OpenFileDialog openFileDialog1 = new OpenFileDialog();
                    openFileDialog1.Filter = "Tiffs (*.tif;*.tiff)|*.tif;*.tiff|PDFs (*.pdf)|*.pdf|Images (*.BMP;*.JPG;*.PNG)|*.BMP;*.JPG;*.PNG";

                    if (System.Windows.Forms.DialogResult.OK == openFileDialog1.ShowDialog())
                    {
                        // The extension is lower-cased, so "Page.TIF" matches ".tif".
                        switch (System.IO.Path.GetExtension(openFileDialog1.FileName).ToLowerInvariant())
                        {
                            case ".bmp":
                            case ".jpg":
                            case ".png":
                            case ".tiff":
                            case ".tif":
                                return File.ReadAllBytes(openFileDialog1.FileName);
                            case ".pdf":
                                return PDFConverter.GetTifFromPDF(File.ReadAllBytes(openFileDialog1.FileName));
                            default:
                                _messageBoxService.Show("Unsupported File Extension: " + Path.GetExtension(openFileDialog1.FileName), "Unsupported File Extension");
                                break;
                        }
                    }
                    break;
                case ScanType.Scan:
                    GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.Scan, this));
                    break;
                case ScanType.ScanDuplex:
                    GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.ScanDuplex, this));
                    break;
                case ScanType.ScanUI:
                    GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.ScanUI, this));
                    break;
            }
            return null;
        }
        public ICommand ReplaceEntireDocumentCommand
        {
            get { return new SimpleDelegateCommand(ReplaceEntireDocument); }
        }
        /// <summary>
        /// Users without the ReplaceAllImages right get an override window. OverrideSucceeded is
        /// read as soon as ShowOverrideWindow returns, and the replacement stops if it is false.
        /// </summary>
        private void ReplaceEntireDocument()
        {
            HideOptions();
            if(!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.ReplaceAllImages))
            {
                OverrideParams op = new OverrideParams();
                op.Permissions = RightConstants.ReplaceAllImages.ToString();
                op.Prompt = "Replace All Pages";
                NavigationController.ShowOverrideWindow(op);
                if (!op.OverrideSucceeded)
                {
                    return;
                }
            }
            _modifyImageAction = ModifyImageAction.ReplaceAll;
            AppendImages(true);
        }
        public ICommand ReplacePageCommand
        {
            get { return new SimpleDelegateCommand(ReplacePage); }
        }
        /// <summary>
        /// Uses the same ReplaceAllImages right and override flow as replacing the whole document,
        /// with its own prompt text.
        /// </summary>
        private void ReplacePage()
        {
            HideOptions();
            if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.ReplaceAllImages))
            {
                OverrideParams op = new OverrideParams();
                op.Permissions = RightConstants.ReplaceAllImages.ToString();
                op.Prompt = "Replace Page";
                NavigationController.ShowOverrideWindow(op);
                if (!op.OverrideSucceeded)
                {
                    return;
                }
            }
            _modifyImageAction = ModifyImageAction.Replace;
            byte[] ba = GetImportFile();
            ProcessReplacePage(ba);
        }
        /// <summary>
        /// Only the first page of the imported data replaces the current page: a three-page TIFF
        /// puts its page 1 into the current image and drops pages 2 and 3. UpdateImage then fetches
        /// the page again from the service so the new bytes are shown.
        /// </summary>
        private void ProcessReplacePage(byte[] ba)
        {
            try
            {
                if (ba != null)
                {
                    IsBusy = true;
                    ImageViewModel.DoEvents();
                    List<byte[]> allPages = Tiff.ToSinglePages(ba);
                    CurrentImage.SetImageBytes(allPages[0], GetSaveProps());
                    UpdateImage();                   
                }
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// Writes bytes into the current image with the shared save properties. Unlike
        /// ProcessReplacePage, it neither reloads ImageSource nor publishes UpdateImage.
        /// </summary>
        public void UpdateImage(byte[] ba)
        {
            CurrentImage.SetImageBytes(ba, GetSaveProps());
        }
        public ICommand InsertPageCommand
        {
            get { return new SimpleDelegateCommand(InsertPage); }
        }
        /// <summary>
        /// Inserts every page of the import relative to the current image and leaves _page
        /// unchanged. For scanner sources GetImportFile returns null, and the pages are inserted
        /// through CompleteScan with the Insert action.
        /// </summary>
        private void InsertPage()
        {
            HideOptions();
            _modifyImageAction = ModifyImageAction.Insert;
            byte[] ba = GetImportFile();
            try
            {
                if (ba != null)
                {
                    IsBusy = true;
                    ImageViewModel.DoEvents();
                    AddImages(ba, true);
                }
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// Gates the add, scan and annotate commands: a collection must be loaded and the viewer
        /// must not be read-only.
        /// </summary>
        public bool CanAdd()
        {
            return ImageCollection != null && !ReadOnly;
        }
        /// <summary>
        /// Created once, on first use, from the preferences current at that moment, and reused for
        /// every later save by this view model.
        /// </summary>
        public DocumentImageSaveProps GetSaveProps()
        {
            if (_diProps == null)
            {
                _diProps = new DocumentImageSaveProps(Singleton.Setting.Prefs);
            }
            return _diProps;
        }
        /// <summary>
        /// Splits the data into single pages and writes each one into a new image from the
        /// collection. Appending then moves to the first new page: with 3 existing pages and a
        /// 2-page import the count becomes 5, and _page = 5 - 2 + 1 = 4. Inserting leaves _page as
        /// it was.
        /// </summary>
        private void AddImages(byte[] ba, bool insert)
        {
            int currentPage = _page;
            IImage newImage;
            List<byte[]> allPages = Tiff.ToSinglePages(ba);
            foreach (byte[] newBa in allPages)
            {
                if (insert)
                {
                    // Each page in the loop uses the same CurrentImage as its anchor, because
                    // CurrentImage only changes when UpdateImage runs after the loop.
                    newImage = ImageCollection.InsertNewImage(CurrentImage);
                }
                else
                {
                    newImage = ImageCollection.CreateNewImage();
                }
                newImage.SetImageBytes(newBa, GetSaveProps());  
            }
            if (!insert)
            {
                _page = ImageCollection.Images.Count() - allPages.Count() + 1;
            }
            UpdateImage();
        }
        public ICommand DeleteImageCommand
        {
            get { return new DelegateCommand(DeleteImage, ImageIsLoaded); }
        }
        private bool ImageIsLoaded()
        {
            return CurrentImage != null;
        }
        /// <summary>
        /// Asks for confirmation, then checks the ReplaceAllImages right or an override. After
        /// removal, if _page now exceeds the count, PrevPage steps back and reloads, and
        /// UpdateImage reloads again: deleting page 3 of 3 leaves page 2 of 2. Deleting the only
        /// page keeps _page at 1, since PrevPage will not go below 1, and UpdateImage shows "0 of
        /// 0".
        /// </summary>
        private void DeleteImage()
        {
            if (_messageBoxService.Show("Are you sure you want to delete the current page?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No)
            {
                return;
            }
            if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.ReplaceAllImages))
            {
                OverrideParams op = new OverrideParams();
                op.Permissions = RightConstants.ReplaceAllImages.ToString();
                op.Prompt = "Delete Page";
                NavigationController.ShowOverrideWindow(op);
                if (!op.OverrideSucceeded)
                {
                    return;
                }
            }
            try
            {
                IsBusy = true;
                ImageCollection.RemoveImage(CurrentImage);
                if (ImageCollection.Images.Count() < _page)
                {
                    PrevPage();
                }
                UpdateImage();
            }
            finally
            {
                IsBusy = false;
            } 
        }
        public ICommand DeleteAllImagesCommand
        {
            get { return new DelegateCommand(DeleteAllImages, ImageIsLoaded); }
        }
        private void DeleteAllImages()
        {
            DeleteAllImages(true);
        }
        /// <summary>
        /// showPrompt controls both the confirmation and the permission check. The parameterless
        /// overload behind the command passes true, while ProcessAppendImage passes false for a
        /// replace-all.
        /// </summary>
        private void DeleteAllImages(bool showPrompt=true)
        {
            if (showPrompt)
            {
                if (_messageBoxService.Show("Are you sure you want to delete ALL pages?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No)
                {
                    return;
                }
                if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.ReplaceAllImages))
                {
                    OverrideParams op = new OverrideParams();
                    op.Permissions = RightConstants.ReplaceAllImages.ToString();
                    op.Prompt = "Delete All Pages";
                    NavigationController.ShowOverrideWindow(op);
                    if (!op.OverrideSucceeded)
                    {
                        return;
                    }
                }
            }
            try
            {
                IsBusy = true;
                // After clearing, UpdateImage shows "0 of 0". _page is left as it was, and a
                // following append resets it from the new count in AddImages.
                ImageCollection.RemoveAllImages();
                UpdateImage();
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// Returns a Visibility name as a string. ChangeReorderMode flips the flag and raises this
        /// property.
        /// </summary>
        public string ReOrderMode
        {
            get
            {
                if (!_reorderMode) return "Collapsed";
                return "Visible";
            }
        }
        public ICommand ChangeReOrderModeCommand
        {
            get { return new DelegateCommand(ChangeReorderMode, CanChangeReOrderMode); }
        }
        /// <summary>
        /// Reordering needs at least two pages.
        /// </summary>
        public bool CanChangeReOrderMode()
        {
            return ImageCollection != null && ImageCollection.Images.Count() > 1;
        }
        public void ChangeReorderMode()
        {
            _reorderMode = !_reorderMode;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("ReOrderMode"));
            }
        }

        public ICommand ReOrderUpCommand
        {
            get { return new DelegateCommand(ReOrderUp, NextPageCanExecute); }
        }
        /// <summary>
        /// Enabled under NextPageCanExecute, so a next page exists and the NextPage call after
        /// MoveUp always advances. The viewer then shows the page at the next sequence position.
        /// </summary>
        private void ReOrderUp()
        {
            ImageCollection.MoveUp(CurrentImage);
            NextPage();
        }

        public ICommand ReOrderDownCommand
        {
            get { return new DelegateCommand(ReOrderDown, PrevPageCanExecute); }
        }
        /// <summary>
        /// Enabled under PrevPageCanExecute, so PrevPage after MoveDown steps back to the previous
        /// sequence position.
        /// </summary>
        private void ReOrderDown()
        {
            ImageCollection.MoveDown(CurrentImage);
            PrevPage();
        }
        public int Rotated
        {
            get
            {
                return _rotated;
            }
            set
            {
                _rotated = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SaveRotateVisibility"));
                }
            }
        }
        /// <summary>
        /// Visible only when the viewer is editable and Rotated holds a value above 0. The -1 reset
        /// in UpdateImage and after saving hides it again.
        /// </summary>
        public Visibility SaveRotateVisibility
        {
            get
            {
                if (NotReadOnly == "Visible" && _rotated > 0)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        public ICommand SaveRotateCommand
        {
            get { return new SimpleDelegateCommand(UpdateSourceImageFromControl); }
        }
        /// <summary>
        /// Publishes the UpdateSourceImageFromControl action, then resets Rotated to -1, which
        /// hides the save-rotation button. The extra notification repeats the one the Rotated
        /// setter already raises.
        /// </summary>
        private void UpdateSourceImageFromControl()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.UpdateSourceImageFromControl, this));
            this.Rotated = -1;
            PropertyChanged(this, new PropertyChangedEventArgs("SaveRotateVisibility"));
        }
        public string NotReadOnly
        {
            get
            {
                if (!_isReadOnly)
                {
                    return "Visible";
                }
                return "Collapsed";
            }
        }
        /// <summary>
        /// Also raises NotReadOnly, the string Visibility name derived from this flag.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _isReadOnly;
            }
            set
            {
                _isReadOnly = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ReadOnly"));
                    PropertyChanged(this, new PropertyChangedEventArgs("NotReadOnly"));
                }
            }
        }
        /// <summary>
        /// Returns one byte array per page in sequence order: index i-1 holds the service bytes of
        /// the image whose ImageSequence is i. It returns null, not an empty array, when there are
        /// no pages.
        /// </summary>
        public byte[][] GetDocumentPages()
        {
            if (ImageCollection == null || ImageCollection.Images.Count()== 0)
            {
                return null;
            }
            byte[][] ret = new byte[ImageCollection.Images.Count()][];
            for (int i = 1; i <= ImageCollection.Images.Count(); i++)
            {
                IImage ii = ImageCollection.Images.Where(t => t.ImageSequence == i).FirstOrDefault();
                byte[] ba = ServiceLocator.ImageManagementService.GetImage(ii);
                ret[i - 1] = ba;
            }
            return ret;
        }
        public ICommand ExportTheImageToPDFCommand
        {
            get { return new DelegateCommand(ExportTheImageToPDF, ImageIsLoaded); }
        }
        /// <summary>
        /// The service builds the PDF from the whole collection, not only the current page.
        /// </summary>
        private void ExportTheImageToPDF()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Portable Document Format|*.pdf";
            if (System.Windows.Forms.DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                byte[] ba = ServiceLocator.ImageManagementService.GetPDF(ImageCollection);
                File.WriteAllBytes(saveFileDialog1.FileName, ba);
            }
        }
        public ICommand ViewPDFCommand
        {
            get { return new DelegateCommand(ViewPDF, ImageIsLoaded); }
        }
        /// <summary>
        /// GetTempFileName creates an empty temp file. That file is deleted and its name reused
        /// with ".pdf" appended, and any existing file with that name is deleted before the PDF is
        /// written. Process.Start then opens the file with the application associated with ".pdf".
        /// </summary>
        private void ViewPDF()
        {
            try
            {
                IsBusy = true;
                String file = Path.GetTempFileName();
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
                file += ".pdf";
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
                byte[] ba = ServiceLocator.ImageManagementService.GetPDF(ImageCollection);
                File.WriteAllBytes(file, ba);
                System.Diagnostics.Process.Start(file);
            }
            finally
            {
                IsBusy = false;
            }
        }
        public ICommand ExportTheImageToTiffCommand
        {
            get { return new DelegateCommand(ExportTheImageToTiff, ImageIsLoaded); }
        }

        private void ExportTheImageToTiff()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Tiff Images (*.tif;*.tiff)|*.tif;*.tiff";
            if (System.Windows.Forms.DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                File.WriteAllBytes(saveFileDialog1.FileName, GetMultiPageTiff());
            }
        }
        /// <summary>
        /// Combines every page of the collection into one TIFF through the image management
        /// service; the TIFF export writes exactly this result.
        /// </summary>
        public byte[] GetMultiPageTiff()
        {
            return ServiceLocator.ImageManagementService.GetMultiPageTiff(ImageCollection);
        }
        public ICommand HidePageFromWebCommand
        {
            get { return new DelegateCommand(HidePageFromWeb, ImageIsLoaded); }
        }
        /// <summary>
        /// Toggles the current page's flag, treating null as false, so a page that was never set
        /// becomes hidden on first use.
        /// </summary>
        private void HidePageFromWeb()
        {
            CurrentImage.HideFromWeb = !CurrentImage.HideFromWeb.GetValueOrDefault(false);
            PropertyChanged(this, new PropertyChangedEventArgs("HideFromWeb"));
        }
        public ICommand HideDocumentFromWebCommand
        {
            get { return new DelegateCommand(HideDocumentFromWeb, ImageIsLoaded); }
        }
        /// <summary>
        /// False when there is no current image or the flag is unset. The CurrentImage setter
        /// raises this property, so the displayed state follows page changes.
        /// </summary>
        public bool HideFromWeb
        {
            get
            {
                if (CurrentImage == null)
                {
                    return false;
                }
                return CurrentImage.HideFromWeb.GetValueOrDefault(false);
            }
        }
        /// <summary>
        /// Uses the first page's flag to pick one value for all pages. If page 1 is hidden, every
        /// page is made visible, including any others that were hidden. If page 1 is visible or
        /// unset, every page is hidden.
        /// </summary>
        private void HideDocumentFromWeb()
        {
            IImage firstImage = ImageCollection.Images.Where(t => t.ImageSequence == 1).FirstOrDefault();
            bool val = !firstImage.HideFromWeb.GetValueOrDefault(false);
            foreach (IImage ii in ImageCollection.Images)
            {
                ii.HideFromWeb = val;
            }
            PropertyChanged(this, new PropertyChangedEventArgs("HideFromWeb"));
        }
        public ICommand FitHeightCommand
        {
            get { return new DelegateCommand(FitHeight, ImageIsLoaded); }
        }
        /// <summary>
        /// This and the view-manipulation commands below only publish an ImageAction that names the
        /// operation and carries this view model. This class does no image processing for them.
        /// </summary>
        private void FitHeight()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.FitHeight, this));
        }

        public ICommand FitWidthCommand
        {
            get { return new DelegateCommand(FitWidth, ImageIsLoaded); }
        }
        private void FitWidth()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.FitWidth, this));
        }

        public ICommand RotateLeftCommand
        {
            get { return new DelegateCommand(RotateLeft, ImageIsLoaded); }
        }
        /// <summary>
        /// Rotation is requested through the event. Rotated is not changed here.
        /// </summary>
        private void RotateLeft()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.RotateLeft, this));
        }

        public ICommand RotateRightCommand
        {
            get { return new DelegateCommand(RotateRight, ImageIsLoaded); }
        }
        private void RotateRight()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.RotateRight, this));
        }
        public ICommand DespeckleCommand
        {
            get { return new DelegateCommand(Despeckle, ImageIsLoaded); }
        }
        private void Despeckle()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.Despeckle, this));
        }

        public ICommand DeskewCommand
        {
            get { return new DelegateCommand(Deskew, ImageIsLoaded); }
        }
        private void Deskew()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.Deskew, this));
        }
        public ICommand PrintDocumentCommand
        {
            get { return new DelegateCommand(PrintDocument, ImageIsLoaded); }
        }
        private void PrintDocument()
        {
            // Unlike PrintView, the publish is deferred through UIHelper.SetTimeout with a value
            // of 10 instead of happening during the command call.
            UIHelper.SetTimeout(10, () => { GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.PrintDocument, this)); });
        }
        public ICommand PrintViewCommand
        {
            get { return new DelegateCommand(PrintView, ImageIsLoaded); }
        }
        private void PrintView()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.PrintView, this));
        }
        public ICommand OCRLegalCommand
        {
            get { return new DelegateCommand(OCRLegal, ImageIsLoaded); }
        }
        private void OCRLegal()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.OCRLegal, this));
        }
        /// <summary>
        /// Ignores results addressed to another view model instance, using the same identity check
        /// as CompleteScan.
        /// </summary>
        public void CompleteOCRLegal(string legal, ImageViewModel vm)
        {
            if (!this.Equals(vm)) return;
        }
        public ICommand OCRParcelIDCommand
        {
            get { return new DelegateCommand(OCRParcelID, ImageIsLoaded); }
        }
        private void OCRParcelID()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.OCRParcelID, this));
        }
        public void CompleteOCRParcelID(string parcelID, ImageViewModel vm)
        {
            if (!this.Equals(vm)) return;

        }
        public ICommand OCRClipboardCommand
        {
            get { return new DelegateCommand(OCRClipboard, ImageIsLoaded); }
        }
        private void OCRClipboard()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.OCRClipboard, this));
        }
        public ICommand ScanCommand
        {
            get { return new DelegateCommand(Scan, CanAdd); }
        }
        public void Scan()
        {
            _scanType = ScanType.Scan;
            AddImageCheck();
        }
        public ICommand ScanDuplexCommand
        {
            get { return new DelegateCommand(ScanDuplex, CanAdd); }

        }
        private void ScanDuplex()
        {
            _scanType = ScanType.ScanDuplex;
            AddImageCheck();
        }
        /// <summary>
        /// Accepts results only when vm is this instance, so bytes meant for another viewer are
        /// ignored. Accepted bytes are applied according to the action recorded when the import or
        /// scan started.
        /// </summary>
        public void CompleteScan(byte[] ba, ImageViewModel vm)
        {
            if (!this.Equals(vm)) return;
            ModifyImage(_modifyImageAction, ba);
        }
        /// <summary>
        /// Maps the recorded action onto the file-import helpers: Append and Insert go to
        /// AddImages, Replace to ProcessReplacePage, and ReplaceAll to ProcessAppendImage, which
        /// clears the document first. Any other value does nothing.
        /// </summary>
        private void ModifyImage(ModifyImageAction action, byte[] ba)
        {
            try
            {
                IsBusy = true;
                switch(action)
                {
                    case ModifyImageAction.Append:
                        AddImages(ba, false);
                        break;
                    case ModifyImageAction.Insert:
                        AddImages(ba, true);
                        break;
                    case ModifyImageAction.Replace:
                        ProcessReplacePage(ba);
                        break;
                    case ModifyImageAction.ReplaceAll:
                        ProcessAppendImage(ba, true);
                        break;
                }
            }
            finally
            {
                IsBusy = false;
            }
        }
        public ICommand ScanUICommand
        {
            get { return new DelegateCommand(ScanUI, CanAdd); }
        }
        private void ScanUI()
        {
            _scanType = ScanType.ScanUI;
            AddImageCheck();
        }
        public ICommand SelectScannerCommand
        {
            get { return new DelegateCommand(SelectScanner); }
        }
        /// <summary>
        /// The scanner selection, brightness, zoom, magnify and pointer-mode commands pass no
        /// CanExecute method, unlike the page commands guarded by ImageIsLoaded.
        /// </summary>
        private void SelectScanner()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.SelectScanSource, this));
        }
        public ICommand ChangeBrightnessCommand
        {
            get { return new DelegateCommand(ChangeBrightness); }
        }
        private void ChangeBrightness()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.ChangeBrightness, this));
        }
        public ICommand ZoomInCommand
        {
            get { return new DelegateCommand(ZoomIn); }
        }
        private void ZoomIn()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.ZoomIn, this));
        }
        public ICommand ZoomOutCommand
        {
            get { return new DelegateCommand(ZoomOut); }
        }
        private void ZoomOut()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.ZoomOut, this));
        }
        public ICommand Zoom25Command
        {
            get { return new DelegateCommand(Zoom25); }
        }
        private void Zoom25()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.Zoom25, this));
        }
        public ICommand Zoom50Command
        {
            get { return new DelegateCommand(Zoom50); }
        }
        private void Zoom50()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.Zoom50, this));
        }
        public ICommand Zoom100Command
        {
            get { return new DelegateCommand(Zoom100); }
        }
        private void Zoom100()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.Zoom100, this));
        }
        public ICommand Zoom200Command
        {
            get { return new DelegateCommand(Zoom200); }
        }
        private void Zoom200()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.Zoom200, this));
        }
        public ICommand Zoom300Command
        {
            get { return new DelegateCommand(Zoom300); }
        }
        private void Zoom300()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.Zoom300, this));
        }
        public ICommand Zoom400Command
        {
            get { return new DelegateCommand(Zoom400); }
        }
        private void Zoom400()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.Zoom400, this));
        }
        public ICommand Zoom500Command
        {
            get { return new DelegateCommand(Zoom500); }
        }
        private void Zoom500()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.Zoom500, this));
        }
        public ICommand ZoomRectangleCommand
        {
            get { return new DelegateCommand(ZoomRectangle); }
        }
        private void ZoomRectangle()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.ZoomRectangle, this));
        }
        public ICommand MagnifyCommand
        {
            get { return new DelegateCommand(Magnify); }
        }
        private void Magnify()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.Magnify, this));
        }
        public ICommand SelectMarkCommand
        {
            get { return new DelegateCommand(SelectMark); }
        }
        private void SelectMark()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.SelectMark, this));
        }
        public ICommand HandModeCommand
        {
            get { return new DelegateCommand(HandMode); }
        }
        private void HandMode()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.HandMode, this));
        }
        public ICommand ArrowModeCommand
        {
            get { return new DelegateCommand(ArrowMode); }
        }
        private void ArrowMode()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.ArrowMode, this));
        }
        /// <summary>
        /// Toggles annotate mode and is enabled only under CanAdd, like the import and scan
        /// commands.
        /// </summary>
        public ICommand AnnotateCommand
        {
            get { return new DelegateCommand(ChangeAnnotateMode, CanAdd); }
        }
        public ICommand CancelAnnotateModeCommand
        {
            get { return new DelegateCommand(CancelAnnotateMode); }
        }
        /// <summary>
        /// Leaves annotate mode and publishes ClearAnnotations. UpdateImage calls this on each page
        /// load while annotating, so unsaved marks do not carry over to another page.
        /// </summary>
        private void CancelAnnotateMode()
        {
            _annotateMode = false;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("AnnotateMode"));
                PropertyChanged(this, new PropertyChangedEventArgs("NotAnnotateMode"));
            }
            ClearAnnotations();
        }
        public void ClearAnnotations()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.ClearAnnotations, this));
        }
        public ICommand BurnInCommand
        {
            get { return new DelegateCommand(BurnIn); }
        }
        /// <summary>
        /// Leaves annotate mode like CancelAnnotateMode, but publishes BurnIn instead of
        /// ClearAnnotations.
        /// </summary>
        private void BurnIn()
        {
            _annotateMode = false;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("AnnotateMode"));
                PropertyChanged(this, new PropertyChangedEventArgs("NotAnnotateMode"));
            }
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.BurnIn, this));
        }
        /// <summary>
        /// The ChangeImage right, or a successful override, is needed before the flag flips.
        /// Turning the mode off through this command passes the same check.
        /// </summary>
        private void ChangeAnnotateMode()
        {
            if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.ChangeImage))
            {
                OverrideParams op = new OverrideParams();
                op.Permissions = RightConstants.ChangeImage.ToString();
                op.Prompt = "Redact Document";
                NavigationController.ShowOverrideWindow(op);
                if (!op.OverrideSucceeded)
                {
                    return;
                }
            }
            _annotateMode = !_annotateMode;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("AnnotateMode"));
                PropertyChanged(this, new PropertyChangedEventArgs("NotAnnotateMode"));
            }
        }
        public bool IsInAnnotateMode()
        {
            return _annotateMode;
        }
        /// <summary>
        /// AnnotateMode and NotAnnotateMode are complementary Visibility names, raised together
        /// whenever _annotateMode changes, so exactly one of the two is "Visible".
        /// </summary>
        public string AnnotateMode
        {
            get
            {
                if (!_annotateMode) return "Collapsed";
                return "Visible";
            }
        }
        public string NotAnnotateMode
        {
            get
            {
                if (_annotateMode) return "Collapsed";
                return "Visible";
            }
        }
        public ICommand SignaturePadCommand
        {
            get { return new SimpleDelegateCommand(SignaturePad); }
        }
        /// <summary>
        /// The signature, blackout, whiteout, text and font commands use SimpleDelegateCommand with
        /// no CanExecute method and only publish their actions.
        /// </summary>
        private void SignaturePad()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.SignaturePad, this));
        }
        public ICommand BlackOutCommand
        {
            get { return new SimpleDelegateCommand(BlackOut); }
        }
        private void BlackOut()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.BlackOut, this));
        }
        public ICommand WhiteOutCommand
        {
            get { return new SimpleDelegateCommand(WhiteOut); }
        }
        private void WhiteOut()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.WhiteOut, this));
        }
        public ICommand TextAnnotationCommand
        {
            get { return new SimpleDelegateCommand(TextAnnotation); }
        }
        private void TextAnnotation()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.TextAnnotation, this));
        }
        public ICommand ChangeTextFontCommand
        {
            get { return new SimpleDelegateCommand(ChangeTextFont); }
        }
        public void ChangeTextFont()
        {
            GetEvent<ImageAction>().Publish(ImageViewAction.CreateAction(ImageViewActionEnum.ChangeTextFont, this));
        }
    }
}
