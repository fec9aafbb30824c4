/*
 * Drives batch scanning of returned summons forms: pages come from a TWAIN scanner, a Code 39
 * barcode on each page gives the juror id, and optical mark reading of configured boxes picks an
 * excuse status. At construction, settings are parsed into a page size, a flat list of mark boxes
 * and a map from each juror status to its box positions. Each scanned page is turned into TIFF
 * bytes and handed to a background task that finds the juror and pool juror, reads the marks,
 * queues an excuse document and saves the juror. Results land in ScannedItems on the UI thread,
 * and a juror id can be entered by hand for pages whose barcode failed.
 */
using Accusoft.BarcodeXpressSdk;
using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.TWAIN;
using Jury.Application;
using Jury.Domain;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Imaging;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices.MessageboxService;
using Jury.WPF.Reports;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using Visibility = System.Windows.Visibility;

namespace Jury.WPF.ViewModels
{
    public class OMRSummonsViewModel : Utility.ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Created once by GetSaveProps and reused for every document saved.
        /// </summary>
        private DocumentImageSaveProps _diProps;
        /// <summary>
        /// Highest TWAIN page number already handled in the current scan, so repeated page events
        /// are ignored.
        /// </summary>
        private Int32 _pageCount;

        /// <summary>
        /// Exists only inside the using block in Scan; DetectBarcodes relies on it during that
        /// time.
        /// </summary>
        BarcodeXpress Barcode;
        ImGearTWAIN imGearTWAIN;
        Size _bounds;
        Size _boxSize;
        /// <summary>
        /// Mark boxes in the order they were read from the juror statuses; positions in this list
        /// are what _jurorStatusToBox stores.
        /// </summary>
        List<Rectangle> _boxes = new List<Rectangle>();
        /// <summary>
        /// Per status id, slot 0 is the box position of the main mark and slot 1 the position of
        /// the permanent-option mark, or -1 when that box is absent.
        /// </summary>
        Dictionary<Int64, Int32[]> _jurorStatusToBox = new Dictionary<Int64, Int32[]>();
        Boolean _enabled = true;

        /// <summary>
        /// Background tasks started per page; Scan awaits them all before the barcode reader is
        /// disposed.
        /// </summary>
        List<Task> _scanTasks = new List<Task>();
        Object _locker = new Object();

        OMRSummonsView _window;

        public OMRSummonsViewModel(OMRSummonsView window)
        {
            _window = window;
            SetupOMR();
        }

        /// <summary>
        /// Bounds are parsed before statuses; either step can leave the screen disabled.
        /// </summary>
        private void SetupOMR()
        {
            SetupBounds();
            SetupJurorStatus();
        }

        /// <summary>
        /// Both settings are comma lists whose first two integers are used, e.g. "850,1100" becomes
        /// Size(850, 1100); a missing value or a non-number throws and disables scanning.
        /// </summary>
        private void SetupBounds()
        {
            try
            {
                var b = Singleton.Setting.OMRBounds;
                var bs = Singleton.Setting.OMRBoxSize;

                var nb = b.Split(',').Select(x => Convert.ToInt32(x.Trim())).ToList();
                var nbs = bs.Split(',').Select(x => Convert.ToInt32(x.Trim())).ToList();

                _bounds = new Size(nb[0], nb[1]);
                _boxSize = new Size(nbs[0], nbs[1]);
            }
            catch (Exception e)
            {
                TraceLogging.LogInfo("OMR ERROR: " + e.ToString());

                _messageBoxService.Show("Error setting up bounds and box size, make sure these settings are correct.", "OMR Error");

                Enabled = false;
            }
        }

        /// <summary>
        /// A duplicate status id makes Dictionary.Add throw, which is caught here and disables
        /// scanning.
        /// </summary>
        private void SetupJurorStatus()
        {
            try
            {
                var joc = Singleton.JurorStatuses.Where(x => !String.IsNullOrWhiteSpace(x.OMRLocation)).ToList();

                var index = 0;

                foreach (var jo in joc)
                {
                    // Both slots start at -1 so a status without a permanent-option box stays
                    // recognisable.
                    _jurorStatusToBox.Add(jo.Id, new Int32[] { -1, -1 });

                    index = HandleStatus(index, jo.OMRLocation, jo.Id, 0);

                    index = HandleStatus(index, jo.OMRPermanentOptionLocation, jo.Id, 1);
                }
            }
            catch (Exception e)
            {
                TraceLogging.LogInfo("OMR ERROR: " + e.ToString());

                _messageBoxService.Show("Error setting up juror status omr locations, make sure these are setup correctly.", "OMR Error");

                Enabled = false;
            }

            // Runs even after an exception, so a status list with no usable locations also
            // disables the screen.
            if (_boxes.Count == 0)
            {
                _messageBoxService.Show("No juror status omr locations found.", "OMR Error");

                Enabled = false;
            }
        }

        /// <summary>
        /// i is the next free position in _boxes and index chooses slot 0 or 1. For example, status
        /// A with both locations and status B with only a main location give boxes 0, 1, 2 and the
        /// map A:[0,1], B:[2,-1]. A blank location adds nothing and returns i unchanged.
        /// </summary>
        private Int32 HandleStatus(Int32 i, String omrlocation, Int64 statusid, Int32 index)
        {
            if (!String.IsNullOrWhiteSpace(omrlocation))
            {
                // Expects x,y,width,height; fewer than four numbers throws and is caught by
                // SetupJurorStatus.
                var b = omrlocation.Split(',');

                var bb = b.Select(x => Convert.ToInt32(x)).ToList();

                _boxes.Add(new Rectangle(bb[0], bb[1], bb[2], bb[3]));

                _jurorStatusToBox[statusid][index] = i;

                i++;
            }

            return i;
        }

        public Boolean IsBusy
        {
            get
            {
                return !String.IsNullOrWhiteSpace(BusyText);
            }
        }

        public Boolean Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;

                RaisePropertyChanged("Enabled");

            }
        }

        String _busytext;
        public String BusyText
        {
            get
            {
                return _busytext;
            }
            set
            {
                _busytext = value;

                RaisePropertyChanged("BusyText");
                RaisePropertyChanged("IsBusy");
            }
        }

        /// <summary>
        /// Created lazily without the driver's own UI; when it has no window handle it borrows the
        /// HWND of the WPF window, so this is best first read after the window exists.
        /// </summary>
        public ImGearTWAIN IMGearTWAIN
        {
            get
            {
                if (imGearTWAIN == null)
                {
                    imGearTWAIN = new ImGearTWAIN();
                    imGearTWAIN.UseUI = false;

                    if (imGearTWAIN.WindowHandle.ToInt64() == 0)
                    {
                        var p = new WindowInteropHelper(_window).Handle;

                        imGearTWAIN.WindowHandle = p;
                    }
                }

                return imGearTWAIN;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private OMRSummonsParms _parms;
        public OMRSummonsParms Parms
        {
            get
            {
                return _parms;
            }
            set
            {
                _parms = value;

                RaisePropertyChanged("Parms");
            }
        }

        /// <summary>
        /// Each read creates a new command object.
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return new Utility.DelegateCommand(Close);
            }
        }

        public ICommand ScanNewCommand
        {
            get
            {
                return new Utility.DelegateCommand(ScanNew);
            }
        }

        public ICommand SetJurorCommand
        {
            get
            {
                return new Utility.DelegateCommand(SetJuror);
            }
        }

        public void Close()
        {
            NavigationController.CloseOMRSummonsWindow();
        }

        /// <summary>
        /// Messages are cleared before validation, so a cancelled lookup by a non-number or an
        /// unchanged id leaves the item without messages.
        /// </summary>
        public void SetJuror()
        {
            RadWindow.Prompt("Enter Juror Id:", (object sender, WindowClosedEventArgs e) =>
            {
                if (e.DialogResult != true)
                {
                    return;
                }

                SelectedItem.Messages.Clear();

                Int32 jurorid;

                if (!Int32.TryParse(e.PromptResult, out jurorid))
                {
                    return;
                }

                if (jurorid == SelectedItem.JurorId)
                {
                    return;
                }

                SelectedItem.JurorId = jurorid;

                var pooljuror = GetSetJuror(SelectedItem.Image, SelectedItem, jurorid);

                // Resetting to 0 keeps the Set Juror button visible when the id matched no juror.
                if (pooljuror?.Juror == null)
                {
                    SelectedItem.JurorId = 0;
                }

                // Reuses the bytes kept from the scan; OMRAndSave does nothing unless both a juror
                // and a pool juror were found.
                OMRAndSave(SelectedItem.Image, SelectedItem, pooljuror);

                RaisePropertyChanged("SetJurorVisibility");
            });
        }

        /// <summary>
        /// Clearing the selection first lets SetImage dispose the stream of the previous preview.
        /// </summary>
        public async void ScanNew()
        {
            SelectedItem = null;

            _scanTasks.Clear();
            ScannedItems.Clear();

            await Scan();
        }

        private async Task Scan()
        {
            try
            {
                _pageCount = 0;

                BusyText = "Scanning...";

                // Reading the property here creates the TWAIN object, so the field used on the
                // next line is set.
                IMGearTWAIN.OpenSource("");
                imGearTWAIN.AfterPage += ImGearTWAIN_AfterPage;

                using (Barcode = new BarcodeXpress())
                {
                    Barcode.Licensing.UnlockRuntime(0, 0, 0, 0);
                    Barcode.reader.BarcodeTypes = new BarcodeType[1];
                    Barcode.reader.BarcodeTypes.SetValue(BarcodeType.Code39Barcode, 0);
                    Barcode.reader.MaximumBarcodes = 1;
                    Barcode.reader.InkColor = InkColorInfo.BlackOnWhite;

                    // Page events fire while this call runs and each one starts a background task.
                    imGearTWAIN.Acquire(-1);

                    BusyText = "Saving...";

                    // Awaited inside the using block so every page's barcode read finishes before
                    // the reader is disposed.
                    await Task.WhenAll(_scanTasks);
                }

                imGearTWAIN.AfterPage -= ImGearTWAIN_AfterPage;
            }
            catch (ImGearException ex)
            {
                // A case-insensitive "User canceled" in the message means the operator stopped the
                // scan, so no error is shown.
                if (ex.Message.ToLower().IndexOf("User canceled".ToLower()) <= -1)
                {
                    _messageBoxService.Show("Document cannot be scanned. " + ex,
                            "Error",
                            GenericMessageBoxButton.Ok,
                            _window,
                            false);
                }
            }
            finally
            {
                BusyText = null;

                // Closing the source may fail when it never opened; that error is ignored so the
                // busy state is still cleared.
                try
                {
                    IMGearTWAIN.UseUI = false;
                    IMGearTWAIN.CloseSource();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Serialises the page to TIFF so later work uses its own copy of the bytes.
        /// </summary>
        private Byte[] GetPageBytes(ImGearPage page)
        {
            using (var stream = new MemoryStream())
            {
                ImGearFileFormats.SavePage(page, stream, 0, ImGearSavingModes.OVERWRITE, ImGearSavingFormats.Tiff);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Any reader failure yields an empty list, which HandleBarcode reports as a missing
        /// barcode.
        /// </summary>
        private List<String> DetectBarcodes(Bitmap image)
        {
            try
            {
                var r = Barcode.reader.Analyze(image);

                return r.Select(x => x.BarcodeValue).ToList();
            }
            catch { }

            return new List<String>();
        }

        /// <summary>
        /// Runs on the event's thread; the page bytes are captured there and barcode and mark
        /// reading move to the thread pool.
        /// </summary>
        private void ImGearTWAIN_AfterPage(object sender, ImGearTWAINAfterPageEventArgs e)
        {
            if (e.PageNumber <= _pageCount)
            {
                return;
            }

            var snap = GetPageBytes(e.Page);

            var t = Task.Run(() =>
            {
                BarcodeAndOMR(snap);
            });

            _scanTasks.Add(t);

            _pageCount = e.PageNumber;
        }

        /// <summary>
        /// Works off the UI thread; the item is published through the dispatcher because
        /// ScannedItems is a UI-bound collection.
        /// </summary>
        private void BarcodeAndOMR(Byte[] bytes)
        {
            var item = new OMRItem
            {
                Image = bytes
            };

            var pooljuror = HandleBarcode(bytes, item);

            OMRAndSave(bytes, item, pooljuror);

            _window.Dispatcher.Invoke(() => ScannedItems.Add(item));
        }

        /// <summary>
        /// On success the raw bytes are dropped from the item and DocImage points at the first
        /// image of the juror's last document, so previews load it from the image service instead.
        /// </summary>
        private void OMRAndSave(Byte[] bytes, OMRItem item, OMRPoolJuror pooljuror)
        {
            if (pooljuror == null)
            {
                return;
            }

            if (pooljuror.Juror == null || pooljuror.PoolJuror == null)
            {
                return;
            }

            var omrresult = HandleOMR(bytes, item, pooljuror);

            if (omrresult != null)
            {
                // The chosen status id and permanent flag go with the document into the excuse
                // queue.
                pooljuror.Juror.AddToExcuseQueue(omrresult.Description, pooljuror.PoolJuror.Id,
                        bytes, "tif", GetSaveProps(), "OMR", omrresult.Id, null, omrresult.Permanent);

                item.Messages.Add("Set juror excuse reason to " + omrresult.Description + ((omrresult.Permanent == true) ? ". Juror is excused permanently" : "") + ".");
            }
            else
            {
                // Without a single clear mark, the document is still queued with id 0, not
                // permanent, and the item's joined messages as its description.
                pooljuror.Juror.AddToExcuseQueue(item.Message, pooljuror.PoolJuror.Id,
                        bytes, "tif", GetSaveProps(), "OMR", 0, null, false);
            }

            item.Image = null;
            item.DocImage = pooljuror.Juror.Documents.Last()?.DocumentImages?.FirstOrDefault();

            ServiceLocator.JurorManagementService.SaveJuror(pooljuror.Juror);

            item.Messages.Add("Successfully attached document to juror.");
        }

        /// <summary>
        /// Returns a result only when exactly one main box is marked. The mark list is read by the
        /// box positions built in HandleStatus.
        /// </summary>
        private OMRResult HandleOMR(Byte[] bytes, OMRItem item, OMRPoolJuror pooljuror)
        {
            List<Boolean> omr = null;

            try
            {
                using (var stream = new MemoryStream(bytes))
                {
                    using (var image = new Bitmap(stream))
                    {
                        omr = Jury.Infrastructure.CrossCutting.Utilities.Imaging.OMR.GetOMRResults(image, _bounds, _boxes);
                    }
                }
            }
            catch (Exception ex)
            {
                // Pages are handled in parallel tasks, so logging is serialised here.
                lock (_locker)
                {
                    TraceLogging.LogInfo("OMR ERROR: " + ex.ToString());
                }
            }

            if (omr == null)
            {
                item.Messages.Add("Could not OMR document.");
            }
            else if (omr.Count == 0)
            {
                item.Messages.Add("No OMR data found.");
            }
            else
            {
                var result = new Dictionary<Int64, Boolean[]>();

                // populate
                foreach (var j in _jurorStatusToBox)
                {
                    // Each entry is [main marked, permanent marked]; the permanent flag stays
                    // false when the status has no such box.
                    result.Add(j.Key, new Boolean[] { false, false });

                    result[j.Key][0] = omr[j.Value[0]];

                    if (j.Value[1] >= 0)
                    {
                        result[j.Key][1] = omr[j.Value[1]];
                    }
                }

                // Counts statuses whose main box is marked; 0 or more than 1 is treated as
                // unreadable.
                var m = result.Count(x => x.Value[0] == true);

                if (m > 1)
                {
                    item.Messages.Add("More one than excusal reason selected.");
                }
                else if (m == 0)
                {
                    item.Messages.Add("Insufficient OMR data.");
                }
                else
                {
                    // With marks at positions 0 and 1 in the HandleStatus example, status A is
                    // chosen and Permanent is true.
                    var check = result.First(x => x.Value[0] == true);

                    var jurorstatus = Singleton.JurorStatuses.FirstOrDefault(x => x.Id == check.Key);

                    return new OMRResult()
                    {
                        Description = jurorstatus.Description,
                        Id = check.Key,
                        Permanent = check.Value[1]
                    };
                }
            }

            item.Messages.Add("No information for juror updated, please review document attached to juror.");

            return null;
        }

        /// <summary>
        /// Only the first barcode is used; the reader is configured for one.
        /// </summary>
        private OMRPoolJuror HandleBarcode(Byte[] bytes, OMRItem item)
        {
            var barcodes = new List<String>();

            using (var stream = new MemoryStream(bytes))
            {
                using (var image = new Bitmap(stream))
                {
                    barcodes = DetectBarcodes(image);
                }
            }

            var barcode = barcodes.FirstOrDefault();

            var jurorid = 0L;

            if (barcode != null)
            {
                // A value that is not a number leaves jurorid at 0, which GetSetJuror reports as
                // invalid.
                Int64.TryParse(barcode.Trim(), out jurorid);

                var op = GetSetJuror(bytes, item, jurorid);

                if (op != null)
                {
                    return op;
                }
            }
            else
            {
                item.Messages.Add("Barcode not found, please enter Juror Id.");
            }

            return null;
        }

        /// <summary>
        /// Ids of zero or below are rejected with a message asking for manual entry.
        /// </summary>
        private OMRPoolJuror GetSetJuror(Byte[] bytes, OMRItem item, Int64 jurorid)
        {
            if (jurorid > 0)
            {
                return FindJuror(bytes, item, jurorid);
            }

            item.Messages.Add("Barcode does not contain a valid Juror Id, please enter Juror Id.");

            return null;
        }

        /// <summary>
        /// Always returns an object, whose Juror or PoolJuror may be null; callers check both.
        /// </summary>
        private OMRPoolJuror FindJuror(Byte[] bytes, OMRItem item, Int64 jurorid)
        {
            var juror = ServiceLocator.JurorService.ById(jurorid);

            PoolJuror pooljuror = null;

            if (juror != null)
            {
                pooljuror = FindLastPoolJuror(bytes, item, jurorid, juror);
            }
            else
            {
                item.Messages.Add(String.Format("Juror Id: {0} not found, additional research required.", jurorid));
            }

            return new OMRPoolJuror()
            {
                Juror = juror,
                PoolJuror = pooljuror
            };
        }

        /// <summary>
        /// Pool jurors moved to another pool are skipped and the one with the highest Id is taken.
        /// JurorId is set on the item even when no pool is found, which hides the Set Juror button.
        /// </summary>
        private PoolJuror FindLastPoolJuror(Byte[] bytes, OMRItem item, Int64 jurorid, Juror juror)
        {
            var poolj = ServiceLocator.JurorManagementService.GetLastPoolJurorsForJuror(jurorid);

            var pooljuror = poolj.Where(t => t.MovedToPoolId.GetValueOrDefault() == 0)
                                    .OrderByDescending(x => x.Id)
                                    .FirstOrDefault();

            item.JurorId = jurorid;

            if (pooljuror == null)
            {
                item.Messages.Add(String.Format("Unable to find pool for Juror Id: {0}, additional research required.", jurorid));
            }

            return pooljuror;
        }

        public DocumentImageSaveProps GetSaveProps()
        {
            if (_diProps == null)
            {
                _diProps = new DocumentImageSaveProps(Singleton.Setting.Prefs);
            }

            return _diProps;
        }

        public Visibility SelectedVisibility
        {
            get
            {
                if (_selecteditem == null)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Shown only for a selected item that has no juror id yet.
        /// </summary>
        public Visibility SetJurorVisibility
        {
            get
            {
                if (_selecteditem == null || _selecteditem.JurorId > 0)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        OMRItem _selecteditem;
        public OMRItem SelectedItem
        {
            get
            {
                return _selecteditem;
            }
            // Raises SetJurorVisibility and SelectedVisibility too, since both depend on the
            // selection.
            set
            {
                _selecteditem = value;

                SetImage(value);

                RaisePropertyChanged("SelectedItem");
                RaisePropertyChanged("SelectedVisibility");
                RaisePropertyChanged("SetJurorVisibility");
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<OMRItem> _scanneditems = new System.Collections.ObjectModel.ObservableCollection<OMRItem>();
        public System.Collections.ObjectModel.ObservableCollection<OMRItem> ScannedItems
        {
            get
            {
                return _scanneditems;
            }
            set
            {
                _scanneditems = value;

                RaisePropertyChanged("ScannedItems");
            }
        }

        BitmapImage _selectedimage;
        public BitmapImage SelectedImage
        {
            get
            {
                return _selectedimage;
            }
            set
            {
                _selectedimage = value;

                RaisePropertyChanged("SelectedImage");
            }
        }

        /// <summary>
        /// Disposes the previous preview's stream first. Raw scan bytes take priority over a stored
        /// document image; with neither, the preview is cleared.
        /// </summary>
        private void SetImage(OMRItem item)
        {
            SelectedImage?.StreamSource?.Dispose();

            BitmapImage b = null;

            if (item != null)
            {
                if (item.Image != null || item.DocImage != null)
                {
                    b = new BitmapImage();
                    b.BeginInit();

                    if (item.Image != null)
                    {
                        SetImageSourcePng(b, item.Image);
                    }
                    else if (item.DocImage != null)
                    {
                        SetImageSourcePng(b, ServiceLocator.ImageManagementService.GetImage(item.DocImage));
                    }

                    // OnLoad makes the image decode fully during EndInit, so the stream is no
                    // longer needed afterwards.
                    b.CacheOption = BitmapCacheOption.OnLoad;
                    b.EndInit();
                }
            }

            SelectedImage = b;
        }

        /// <summary>
        /// Re-encodes the bytes as PNG into a new stream that is left open for the BitmapImage;
        /// SetImage disposes it when the preview changes.
        /// </summary>
        private static void SetImageSourcePng(BitmapImage src, Byte[] img)
        {
            using (var stream = new MemoryStream(img))
            {
                using (var bitmap = new Bitmap(stream))
                {
                    MemoryStream ms = new MemoryStream();
                    bitmap.Save(ms, ImageFormat.Png);
                    ms.Position = 0;
                    src.StreamSource = ms;
                }
            }
        }
    }

    public class OMRSummonsParms
    {
    }

    /// <summary>
    /// Pairs the found juror with the pool juror that OMRAndSave attaches documents to.
    /// </summary>
    public class OMRPoolJuror
    {
        public Juror Juror { get; set; }
        public PoolJuror PoolJuror { get; set; }
    }

    /// <summary>
    /// The single excuse status chosen by mark reading, with its permanent-option mark.
    /// </summary>
    public class OMRResult
    {
        public String Description { get; set; }
        public Int64 Id { get; set; }
        public Boolean Permanent { get; set; }
    }

    /// <summary>
    /// One scanned page as shown in the list, with its juror id, preview source and status
    /// messages.
    /// </summary>
    public class OMRItem : INotifyPropertyChanged
    {
        Int64 _jurorid;

        public OMRItem()
        {
            Messages = new System.Collections.ObjectModel.ObservableCollection<String>();

            // Message is computed from Messages, so any change to the list is announced as a
            // Message change.
            Messages.CollectionChanged += (sender, e) =>
            {
                RaisePropertyChanged(nameof(Message));
            };
        }

        public Int64 JurorId
        {
            get
            {
                return _jurorid;
            }
            set
            {
                _jurorid = value;

                RaisePropertyChanged(nameof(JurorId));
            }
        }

        /// <summary>
        /// All messages joined with line breaks; it is empty when there are none.
        /// </summary>
        public String Message
        {
            get
            {
                return String.Join(Environment.NewLine, Messages);
            }
        }

        public Byte[] Image { get; set; }

        public DocumentImage DocImage { get; set; }

        public System.Collections.ObjectModel.ObservableCollection<String> Messages { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
