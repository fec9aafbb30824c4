/*
 * Shows, edits, annotates, OCRs, prints and scans the document image of an ImageViewModel inside
 * an ImageGear page viewer. Commands arrive as ImageAction events that every instance receives;
 * PeformImageAction drops those meant for another view model and dispatches the rest. Bytes from
 * vm.ImageSource are loaded into an ImGearDocument whose first page is shown. Edits such as
 * despeckle, deskew, corrupt-image repair and burn-in go back to the view model as CCITT Group 4
 * TIFF through vm.UpdateImage. OCR and signature tools only prepare a mouse tool, and the work
 * finishes in PageView_MarkAdded. The static TWAIN object is shared by all instances, while the
 * chosen brightness is used by the next scan.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Xps;
using ExpressMath.Interpolation;
using ImageGear.ART;
using ImageGear.Core;
using ImageGear.Display;
using ImageGear.Formats;
using ImageGear.Processing;
using ImageGear.TWAIN;
using ImageGear.Windows.Controls;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.Infrastructure.CrossCutting.Utilities.OCR;
using Jury.WPF.ClientServices;
using Jury.WPF.ClientServices.Container;
using Jury.WPF.ClientServices.MessageboxService;
using Jury.WPF.ClientServices.NavigationService;
using Jury.WPF.ClientServices.OpenFileService;
using Jury.WPF.Events;
using Jury.WPF.Properties;
using Jury.WPF.Utility;
using Jury.WPF.Utility.UserControlManager;
using Jury.WPF.Views;
using Microsoft.Practices.Prism.Events;
using Telerik.Windows.Controls;
using ART = ImageGear.ART;

namespace Jury.WPF.ImageViewer
{
    /// <summary>
    /// Interaction logic for ImageView.xaml
    /// </summary>
    public partial class ImageView : UserControl
    {
        /// <summary>
        /// Resolved once in the constructor from the simple service locator, and used to report
        /// images that cannot be loaded and scans that fail.
        /// </summary>
        IMessageBoxService _messageBoxService;
        /// <summary>
        /// Holds the document most recently loaded from the view model's bytes. Only its first page
        /// is displayed, and BurnIn swaps pages inside it. It is set to null when the view model
        /// has no image, and to an empty document while a corrupt image is being repaired or after
        /// a repair fails.
        /// </summary>
        private ImGearDocument _igWordDocument = null;
        /// <summary>
        /// Annotation layer attached to the display. It is created on the first successful load and
        /// then reused for every later image, so OCR selections, redactions, text and signatures
        /// all live on this one object until they are removed.
        /// </summary>
        private ImGearARTPage _aRTPage;
        /// <summary>
        /// Tells PageView_MarkAdded where recognised text goes. The dispatcher sets it just before
        /// calling OCRImageText, and it is never reset, so it keeps the last chosen mode.
        /// </summary>
        private OCRMode _ocrType = OCRMode.None;
        /// <summary>
        /// One-shot flag. OCRImageText raises it, and PageView_MarkAdded lowers it after the next
        /// mark of any kind is added, so only the first rectangle drawn afterwards is OCR'd.
        /// </summary>
        private bool _ocrMode = false;
        /// <summary>
        /// View model that receives OCR results. Its IsBusy flag is raised while recognition runs.
        /// </summary>
        private ImageViewModel _vmOCR;
        /// <summary>
        /// Starts as FitWidth, but the constructor replaces it with the persisted setting. FitWidth
        /// and FitHeight update both this field and the setting, and UpdateImage applies it to
        /// every loaded page.
        /// </summary>
        private ImGearFitModes _fitMode = ImGearFitModes.FitWidth;
        /// <summary>
        /// Created on first use by SetOCREngine and then kept for the lifetime of the control.
        /// </summary>
        private IOCRText _ocrEngine = null;

        /// <summary>
        /// Subscribes to ImageAction right away, so each constructed view listens until
        /// UnSubscribeToEvents is called. The persisted ImageFitTo integer is cast straight to
        /// ImGearFitModes, which matches how FitWidth and FitHeight store it.
        /// </summary>
        public ImageView()
        {
            InitializeComponent();
            SubScribeToEvents();
            _fitMode = (ImGearFitModes)Settings.Default.ImageFitTo;
            _messageBoxService = ServiceLocator
                  .SimpleServiceLocator.Instance
                  .Get<IMessageBoxService>();
        }

        private void SubScribeToEvents()
        {
            // The event comes from the application-wide aggregator, so every ImageView instance
            // receives every action, and PeformImageAction filters them by DataContext.
            this.GetEvent<Events.ImageAction>().Subscribe(PeformImageAction);
        }
        public void UnSubscribeToEvents()
        {
            // Passes the same method group used when subscribing, so the aggregator can match and
            // remove the earlier subscription.
            this.GetEvent<Events.ImageAction>().Unsubscribe(PeformImageAction);
        }

        /// <summary>
        /// Looked up from ServiceContainer on every access rather than cached in a field.
        /// </summary>
        protected IEventAggregator EventAggregator
        {
            get { return this.GetService<IEventAggregator>(); }
        }
        /// <summary>
        /// Returns the aggregator's shared instance of event type T, so publishers and subscribers
        /// elsewhere meet on the same event object.
        /// </summary>
        protected T GetEvent<T>()
            where T : Microsoft.Practices.Prism.Events.EventBase, new()
        {
            return this.EventAggregator.GetEvent<T>();
        }
        /// <summary>
        /// Thin wrapper over the application-wide ServiceContainer singleton. Here it is used only
        /// to reach the event aggregator.
        /// </summary>
        protected T GetService<T>()
            where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        /// Sends the current view model details into the image viewer
        /// Source: Database (via blob)
        /// Target: Image
        private void UpdateImage(ImageViewModel vm)
        {
            // Repeats the dispatcher's DataContext filter. Equality is decided by the DataContext
            // object's Equals, so DataContext must already be set when an action arrives.
            if (!this.DataContext.Equals(vm)) return;

            // Check to see we have a blob of images
            if (vm.ImageSource == null)
            {
                // With no bytes, the document is dropped and any existing display is emptied: zoom
                // is unfixed, fit is set to FitHeight, and then the page and annotation layer are
                // detached.
                _igWordDocument = null;

                if (imGearPageView.Display != null)
                {
                    ResetZoom();
                    imGearPageView.Display.Layout.FitMode = ImGearFitModes.FitHeight;
                    imGearPageView.Update();
                    imGearPageView.Display.Page = null;
                    imGearPageView.Display.ARTPage = null;
                    // Redrawing a display that has no page can raise NullReferenceException. It is
                    // swallowed so that clearing an image does not fail.
                    try
                    {
                        imGearPageView.Update();
                    }
                    catch (NullReferenceException ex)
                    {

                    }
                }
            }
            else
            {
                // The bytes may be in any format ImGearFileFormats recognises, including
                // multi-page files, but only Pages[0] is attached to the viewer below.
                using (MemoryStream stream = new MemoryStream(vm.ImageSource))
                {
                    _igWordDocument = ImGearFileFormats.LoadDocument(stream);
                }
                imGearPageView.Page = _igWordDocument.Pages[0];
                // The annotation page and presentation display are created only when missing, so
                // marks placed on an earlier image remain on the reused _aRTPage.
                if (_aRTPage == null) _aRTPage = new ImGearARTPage();
                if (imGearPageView.Display == null) imGearPageView.Display = new ImGearPresentationPageDisplay();
                imGearPageView.Display.Page = imGearPageView.Page;
                imGearPageView.Display.ARTPage = _aRTPage;
                try
                {
                    // Any exception from ResetZoom on the freshly attached page is treated as a
                    // corrupt image. It is logged, and TryToFixCorruptImage either replaces the
                    // page with a resized copy or leaves the display empty.
                    ResetZoom();
                }
                catch (Exception e)
                {
                    TraceLogging.LogInfo("Image Loading Error:");
                    TraceLogging.LogInfo(e.ToString());
                    TryToFixCorruptImage(vm);
                }
                // The remembered fit mode is applied after the repair attempt, so it also covers a
                // resized replacement page. The display is guaranteed to exist here because it was
                // created above if missing.
                imGearPageView.Display.Layout.FitMode = _fitMode;
                imGearPageView.Update();
                // Brings the top of the page into view after the layout has been recomputed for
                // the new page.
                ScrollUp();
            }
        }

        /// Tries to fix a corrupt image when loading
        private void TryToFixCorruptImage(ImageViewModel vm)
        {
            // Fresh new damn image
            _igWordDocument = new ImGearDocument();
            // The display is emptied first so that a failure below leaves nothing half attached.
            // The image is re-encoded through System.Drawing at a fixed 1074 by 768 pixels,
            // reloaded, attached the same way UpdateImage does it, and written back to the view
            // model with UpdateSourceImage. If any step throws, the display is emptied again and
            // the user sees a message box instead of an exception.
            imGearPageView.Display.Page = null;
            imGearPageView.Display.ARTPage = null;

            // This next method tries to fix the corrupt image by resizing it
            try
            {
                byte[] b = vm.ImageSource;
                b = ResizeImage(b, new System.Drawing.Size(1074, 768));
                using (MemoryStream stream = new MemoryStream(b))
                {
                    _igWordDocument = ImGearFileFormats.LoadDocument(stream);
                }
                imGearPageView.Page = _igWordDocument.Pages[0];
                if (_aRTPage == null) _aRTPage = new ImGearARTPage();
                if (imGearPageView.Display == null) imGearPageView.Display = new ImGearPresentationPageDisplay();
                imGearPageView.Display.Page = imGearPageView.Page;
                imGearPageView.Display.ARTPage = _aRTPage;
                // ResetZoom runs again on the replacement page. If it still throws, control moves
                // to the catch block and the repair counts as failed.
                ResetZoom();
                // Writing the page back means the view model holds the resized TIFF from now on,
                // not the bytes that failed to display.
                UpdateSourceImage(vm);

            }
            catch (Exception e)
            {
                // Leaves an empty document and a display with neither page nor annotation layer,
                // so later commands that check Display.Page return early.
                _igWordDocument = new ImGearDocument();
                imGearPageView.Display.Page = null;
                imGearPageView.Display.ARTPage = null;
                TraceLogging.LogInfo("Image Loading Error (not fixed):");
                TraceLogging.LogInfo(e.ToString());
                _messageBoxService.Show(
                     "There is a problem with the image, cannot display",
                     "Cannot Load Image",
                     GenericMessageBoxButton.Ok);
            }
        }

        // This logic now resizes the actual image, however if imagegear could load it 
        // in the first place there wouldnt be a problem
        public static byte[] ResizeImage(byte[] ba, System.Drawing.Size size)
        {
            // Decodes the bytes with GDI+ and stretches the image to exactly the requested size
            // with the Bitmap(Image, Size) constructor, so aspect ratio is not kept. For example,
            // a 2550 by 3300 scan becomes 1074 by 768. The result is encoded by FromBitmap.
            System.Drawing.Image im;
            using (MemoryStream ms = new MemoryStream(ba))
            {
                im = System.Drawing.Image.FromStream(ms);
            }
            return FromBitmap(new System.Drawing.Bitmap(im, size));
        }
        /// <summary>
        /// Walks the installed GDI+ encoders for the first one whose MIME type equals image/tiff,
        /// ignoring case. It saves the bitmap into memory with CCITT Group 4 compression, and the
        /// break ends the loop after that match. If no TIFF encoder is installed, bytes stays null
        /// and null is returned.
        /// </summary>
        public static byte[] FromBitmap(System.Drawing.Bitmap bitmap)
        {
            byte[] bytes = null;
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            foreach (ImageCodecInfo encoder in encoders)
            {
                if (string.Compare(encoder.MimeType, "image/tiff", true) == 0)
                {
                    using (EncoderParameters encoderParameters = new EncoderParameters(1))
                    {
                        encoderParameters.Param[0] = new EncoderParameter(Encoder.Compression, (long)EncoderValue.CompressionCCITT4);
                        using (MemoryStream stream = new MemoryStream())
                        {
                            bitmap.Save(stream, encoder, encoderParameters);
                            bytes = stream.ToArray();
                            break;
                        }
                    }
                }
            }
            return bytes;
        }
        /// <summary>
        /// Like ResizeImage, this draws the source onto a new bitmap of exactly width by height, so
        /// it also ignores aspect ratio. It uses high-quality bicubic settings, copies the source
        /// DPI onto the target, and encodes the result through FromBitmap.
        /// </summary>
        public static byte[] ResizeImageEx(byte[] ba, int width, int height)
        {
            System.Drawing.Image imgSrc;
            using (MemoryStream ms = new MemoryStream(ba))
            {
                imgSrc = System.Drawing.Image.FromStream(ms);
            }
            var rect = new System.Drawing.Rectangle(0, 0, width, height);
            var destImage = new System.Drawing.Bitmap(width, height);
            destImage.SetResolution(imgSrc.HorizontalResolution, imgSrc.VerticalResolution);

            using (var graphics = System.Drawing.Graphics.FromImage(destImage))
            {
                // SourceCopy replaces destination pixels instead of blending with them, and the
                // HighQuality modes select the slower, smoother GDI+ rendering paths.
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (var wrapMode = new System.Drawing.Imaging.ImageAttributes())
                {
                    // TileFlipXY makes interpolation sample a mirrored copy of the image beyond
                    // its edges. This keeps the bicubic filter from pulling in transparent pixels,
                    // which would otherwise show as a faint border.
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(imgSrc, rect, 0, 0, imgSrc.Width, imgSrc.Height, System.Drawing.GraphicsUnit.Pixel, wrapMode);
                }
            }
            return FromBitmap(destImage);
        }

        /// <summary>
        /// Does nothing when no display exists. The scroll to x 0 with the fixed negative y offset,
        /// and the redraw after it, run in the callback given to UIHelper.SetTimeout with 100, not
        /// inline. Any exception raised while scheduling the callback is swallowed.
        /// </summary>
        private void ScrollUp()
        {
            if (imGearPageView.Display == null)
                return;

            try
            {
                UIHelper.SetTimeout(100, () =>
                {
                    imGearPageView.Display.ScrollTo(
                        imGearPageView,
                        pixelX: 0,
                        pixelY: -2220);
                    imGearPageView.Update();
                });
            }
            catch
            {
            }
        }
        private void PeformImageAction(ImageViewAction action)
        {
            // Every ImageView receives every published action, so those addressed to another view
            // model are dropped here. Enum values without a case fall through and do nothing.
            if (!this.DataContext.Equals(action.VM)) return;
            switch (action.Action)
            {
                case ImageViewActionEnum.UpdateImage:
                    UpdateImage(action.VM);
                    break;
                case ImageViewActionEnum.FitHeight:
                    FitHeight();
                    break;
                case ImageViewActionEnum.FitWidth:
                    FitWidth();
                    break;
                case ImageViewActionEnum.RotateLeft:
                    RotateImage(ImGearRotationValues.Rotate270, action.VM);
                    break;
                case ImageViewActionEnum.RotateRight:
                    RotateImage(ImGearRotationValues.Rotate90, action.VM);
                    break;
                case ImageViewActionEnum.ScrollUp:
                    ScrollUp();
                    break;
                case ImageViewActionEnum.Despeckle:
                    Despeckle(action.VM);
                    break;
                case ImageViewActionEnum.Deskew:
                    Deskew(action.VM);
                    break;
                case ImageViewActionEnum.UpdateSourceImageFromControl:
                    UpdateSourceImage(action.VM);
                    break;
                case ImageViewActionEnum.PrintDocument:
                    PrintDocumentWithDialog(action.VM);
                    break;
                case ImageViewActionEnum.PrintView:
                    PrintView(action.VM);
                    break;
                // The three OCR actions differ only in the mode stored first. PageView_MarkAdded
                // reads that mode later to decide where the recognised text goes.
                case ImageViewActionEnum.OCRLegal:
                    this._ocrType = OCRMode.OCRLegal;
                    OCRImageText(action.VM);
                    break;
                case ImageViewActionEnum.OCRParcelID:
                    this._ocrType = OCRMode.OCRParcelID;
                    OCRImageText(action.VM);
                    break;
                case ImageViewActionEnum.OCRClipboard:
                    this._ocrType = OCRMode.OCRClipboard;
                    OCRImageText(action.VM);
                    break;
                case ImageViewActionEnum.Scan:
                    Scan(action.VM);
                    break;
                case ImageViewActionEnum.ScanDuplex:
                    ScanDuplex(action.VM);
                    break;
                case ImageViewActionEnum.ScanUI:
                    ScanUI(action.VM);
                    break;
                case ImageViewActionEnum.SelectScanSource:
                    SelectScanSource();
                    break;
                case ImageViewActionEnum.ChangeBrightness:
                    this.ChangeBrightness();
                    break;
                case ImageViewActionEnum.ZoomIn:
                    this.ZoomIn();
                    break;
                case ImageViewActionEnum.ZoomOut:
                    this.ZoomOut();
                    break;
                case ImageViewActionEnum.Zoom25:
                    this.Zoom25();
                    break;
                case ImageViewActionEnum.Zoom50:
                    this.Zoom50();
                    break;
                case ImageViewActionEnum.Zoom100:
                    this.Zoom100();
                    break;
                case ImageViewActionEnum.Zoom200:
                    this.Zoom200();
                    break;
                case ImageViewActionEnum.Zoom300:
                    this.Zoom300();
                    break;
                case ImageViewActionEnum.Zoom400:
                    this.Zoom400();
                    break;
                case ImageViewActionEnum.Zoom500:
                    this.Zoom500();
                    break;
                case ImageViewActionEnum.ZoomRectangle:
                    this.ZoomRectangle();
                    break;
                case ImageViewActionEnum.Magnify:
                    this.Magnify();
                    break;
                case ImageViewActionEnum.SelectMark:
                    this.SelectMarkMode();
                    break;
                case ImageViewActionEnum.HandMode:
                    this.HandMode();
                    break;
                case ImageViewActionEnum.ArrowMode:
                    this.ArrowMode();
                    break;
                case ImageViewActionEnum.SignaturePad:
                    this.SignaturePad();
                    break;
                case ImageViewActionEnum.BlackOut:
                    this.BlackOut();
                    break;
                case ImageViewActionEnum.WhiteOut:
                    this.WhiteOut();
                    break;
                case ImageViewActionEnum.TextAnnotation:
                    this.TextAnn();
                    break;
                case ImageViewActionEnum.ChangeTextFont:
                    this.ChangeTextFont();
                    break;
                case ImageViewActionEnum.ClearAnnotations:
                    this.ClearAnnotations();
                    break;
                case ImageViewActionEnum.BurnIn:
                    this.BurnIn(action.VM);
                    break;
            }
        }


        /// <summary>
        /// Clears any fixed zoom so the fit mode can take effect, fits the page to width, and
        /// scrolls to the top with the same offset ScrollUp uses. The choice is saved in the user
        /// settings so that views created later open in width mode.
        /// </summary>
        private void FitWidth()
        {
            if (imGearPageView.Display != null)
            {
                ResetZoom();
                imGearPageView.Display.Layout.FitMode = ImGearFitModes.FitWidth;
                imGearPageView.Display.ScrollTo(
                    imGearPageView,
                    pixelX: 0,
                    pixelY: -2220);
                imGearPageView.Update();
                _fitMode = ImGearFitModes.FitWidth;
                Settings.Default.ImageFitTo = (int)_fitMode;
                Settings.Default.Save();
            }
        }
        /// <summary>
        /// Same steps as FitWidth but for height and without the scroll. The choice is saved
        /// immediately with Settings.Default.Save.
        /// </summary>
        private void FitHeight()
        {
            if (imGearPageView.Display != null)
            {
                // Clears the clip, so that it can be cycled through modes freely
                ResetZoom();
                imGearPageView.Display.Layout.FitMode = ImGearFitModes.FitHeight;
                imGearPageView.Update();
                _fitMode = ImGearFitModes.FitHeight;
                Settings.Default.ImageFitTo = (int)_fitMode;
                Settings.Default.Save();
            }
        }
        /// <summary>
        /// Rotates the displayed page in place and records the running angle on the view model. A
        /// negative Rotated is treated as 0, the enum's integer value times 90 is added, and the
        /// sum wraps with % 360. For example, with Rotated at 270 and an enum value of 1, the
        /// result is (270 + 90) % 360 = 0. Unlike Despeckle and Deskew, this does not write the
        /// page bytes back.
        /// </summary>
        private void RotateImage(ImGearRotationValues value, ImageViewModel vm)
        {
            if (imGearPageView.Display == null ||
                imGearPageView.Display.Page == null)
                return;

            ImGearProcessing.Rotate(imGearPageView.Display.Page, value);
            int currentRotation = vm.Rotated < 0 ? 0 : vm.Rotated;
            vm.Rotated = (currentRotation + ((int)value * 90)) % 360;
            ScrollUp();
        }
        /// <summary>
        /// The cast requires the displayed page to be a raster page and throws otherwise. The page
        /// is despeckled in place with the 3, 3 arguments, redrawn, and saved back to the view
        /// model as TIFF.
        /// </summary>
        private void Despeckle(ImageViewModel vm)
        {
            if (imGearPageView.Display == null ||
                imGearPageView.Display.Page == null)
                return;

            ImGearRasterPage rp = (ImGearRasterPage)imGearPageView.Display.Page;
            ImGearRasterProcessing.Despeckle(rp, 3, 3);
            imGearPageView.Update();
            UpdateSourceImage(vm);
        }
        /// <summary>
        /// Same flow as Despeckle: cast to a raster page, straighten it in place, redraw, and push
        /// the new bytes to the view model.
        /// </summary>
        private void Deskew(ImageViewModel vm)
        {
            if (imGearPageView.Display == null ||
                imGearPageView.Display.Page == null)
                return;

            ImGearRasterPage rp = (ImGearRasterPage)imGearPageView.Display.Page;
            ImGearRasterProcessing.Deskew(rp);
            imGearPageView.Update();
            UpdateSourceImage(vm);
        }
        /// <summary>
        /// Serialises the page the display currently shows and hands the bytes to the view model,
        /// which is how edits made in the viewer become stored.
        /// </summary>
        private void UpdateSourceImage(ImageViewModel vm)
        {
            vm.UpdateImage(this.GetPageBytes());
        }
        /// <summary>
        /// Expects both Display and Display.Page to be set, because the page is read without a
        /// check.
        /// </summary>
        public byte[] GetPageBytes()
        {
            return GetPageStream(imGearPageView.Display.Page).ToArray();
        }
        /// <summary>
        /// Saves the page as frame 0 of a TIFF with CCITT Group 4 compression. The stream is
        /// returned after its using block has disposed it. ToArray, which is what GetPageBytes
        /// calls, still works on a closed MemoryStream, but reading or seeking would throw.
        /// </summary>
        public MemoryStream GetPageStream(ImGearPage page)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                ImGearFileFormats.SavePage(page, stream, 0, ImGearSavingModes.Default, ImGearSavingFormats.Tiff6CCITT4);
                return stream;
            }
        }

        /// <summary>
        /// Prints the on-screen rendering rather than the stored document. It finds the first WPF
        /// Image on the viewer's canvas, temporarily resizes the image and canvas toward the
        /// printable area, and prints that single visual. It then restores the four sizes it saved.
        /// The dialog's range of 1 to 1 reflects that only one page is printed.
        /// </summary>
        public void PrintView(ImageViewModel vm)
        {
            if (imGearPageView.Display == null ||
                imGearPageView.Display.Page == null)
                return;

            PrintDialog printDialog = new PrintDialog
            {
                MinPage = 1,
                MaxPage = 1,
                PageRangeSelection = PageRangeSelection.AllPages,
                UserPageRangeEnabled = true,
            };
            bool? result = printDialog.ShowDialog();
            if (result == true)
            {
                Canvas canvas = imGearPageView.Canvas;
                Image img = null;
                foreach (var element in canvas.Children)
                {
                    if (element is Image)
                    {
                        img = (Image)element;
                        break;
                    }
                }
                if (img != null)
                {
                    var canvasHeight = canvas.Height;
                    var canvasWidth = canvas.Width;

                    var imageHeight = img.Height;
                    var imageWidth = img.Width;

                    var heightDiff = printDialog.PrintableAreaHeight - img.ActualHeight;
                    var widthDiff = printDialog.PrintableAreaWidth - img.ActualWidth;

                    // Ratio of the short side to the long side, which is never above 1. An image
                    // 600 wide and 800 high gives 0.75.
                    var hDivW = Math.Min(img.ActualHeight, img.ActualWidth) / Math.Max(img.ActualWidth, img.ActualHeight);

                    // This takes that into account fit mode width/height 
                    // changes
                    if (
                      (heightDiff < 0 && widthDiff > 0) ||
                      (widthDiff < 0 && heightDiff < widthDiff) ||
                      heightDiff > widthDiff)
                    {
                        // In this branch the image becomes exactly as tall as the printable area,
                        // and its width is that height times the ratio. With a printable height of
                        // 1056 and a ratio of 0.75, the width is 792.
                        img.Height = printDialog.PrintableAreaHeight;
                        img.Width = (printDialog.PrintableAreaHeight * hDivW);
                    }
                    else
                    {
                        img.Width = printDialog.PrintableAreaWidth;
                        img.Height = (printDialog.PrintableAreaHeight * hDivW);
                    }
                    canvas.Width = img.Width;
                    canvas.Height = img.Height;

                    // The canvas is measured and arranged against the printable area so the new
                    // sizes take effect before PrintVisual renders the image.
                    canvas.Measure(new System.Windows.Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight));
                    canvas.Arrange(new System.Windows.Rect(canvas.DesiredSize));

                    printDialog.PrintVisual(img, "Jury");

                    // Puts back the sizes captured before printing so the on-screen layout returns
                    // to what it was.
                    canvas.Width = canvasWidth;
                    canvas.Height = canvasHeight;
                    img.Width = imageWidth;
                    img.Height = imageHeight;
                }
            }
        }
        /// <summary>
        /// Handler for the PrintDocument action. It checks that a page is displayed and always
        /// shows the dialog.
        /// </summary>
        public void PrintDocumentWithDialog(ImageViewModel vm)
        {
            if (imGearPageView.Display == null ||
               imGearPageView.Display.Page == null)
                return;

            PrintDocument(vm, showDialog: true);
        }
        /// <summary>
        /// Prints the pages of the view model's multi-page TIFF, not only the page on screen. Pages
        /// are drawn through a clone of the viewer's display reset to 100% zoom, default scroll and
        /// ShrinkToFit, with a new Canvas for each page, all written in one XPS batch. When
        /// showDialog is false the dialog never appears, and the new PrintDialog's default queue
        /// and ticket are used.
        /// </summary>
        public void PrintDocument(ImageViewModel vm, bool showDialog = true)
        {
            if (imGearPageView.Display == null ||
               imGearPageView.Display.Page == null)
                return;
            ImGearDocument document = null;

            // The page count of this document sets MaxPage below, which bounds the page range
            // offered in the dialog and the default print range.
            using (MemoryStream stream = new MemoryStream(vm.GetMultiPageTiff()))
            {
                document = ImGearFileFormats.LoadDocument(stream);
            }

            //.Net Printer dialog
            PrintDialog printDialog = new PrintDialog
            {
                MinPage = 1,
                MaxPage = (uint)document.Pages.Count,
                PageRangeSelection = PageRangeSelection.AllPages,
                UserPageRangeEnabled = true,
            };


            // Application.Current.MainWindow is swapped for DocumentWindow.GetInstance() during
            // the dialog and printing. The finally block restores the original window even when
            // printing throws.
            var window = Application.Current.MainWindow;
            Application.Current.MainWindow = DocumentWindow.GetInstance();
            try
            {
                if (!showDialog || printDialog.ShowDialog() == true)
                {
                    PrintQueue printQueue = printDialog.PrintQueue;
                    XpsDocumentWriter xpsWriter = PrintQueue.CreateXpsDocumentWriter(printQueue);
                    var collator = xpsWriter.CreateVisualsCollator(printDialog.PrintTicket, printDialog.PrintTicket);
                    int pageStart, pageEnd;
                    switch (printDialog.PageRangeSelection)
                    {
                        case PageRangeSelection.UserPages:
                            // The page numbers the user enters are 1-based. Printing all pages
                            // runs from 1 to MaxPage, which equals the document's page count.
                            pageStart = printDialog.PageRange.PageFrom;
                            pageEnd = printDialog.PageRange.PageTo;
                            break;
                        default:
                            pageStart = 1;
                            pageEnd = (int)printDialog.MaxPage;
                            break;
                    }
                    ImGearPresentationPageDisplay pgDisplay = imGearPageView.Display.Clone();
                    ImGearRenderSettings settings = new ImGearRenderSettings();
                    settings.ImageScaleSettings = new ImGearWpfDisplayScaleSettings();
                    //Rendering the master display is a poor solution, since it makes
                    // assumptions about user changes to the display. Instead, we copy
                    // the properties we know we will need.
                    this.SetupPageDisplayForPrinting(pgDisplay, resetDisplay: true);
                    collator.BeginBatchWrite();
                    // WPF units are 1/96 inch, so 48 is half an inch. On a printable width of 816,
                    // the drawable width is 816 - 2 * 48 = 720.
                    const double BORDERS = 48.0;
                    Size pageSize = new Size(printDialog.PrintableAreaWidth - 2 * BORDERS, printDialog.PrintableAreaHeight - 2 * BORDERS);

                    //adjust for our 1 based page counter
                    pageStart -= 1;
                    // Converts to 0-based indexes for an inclusive loop. For example, a user range
                    // of 2 to 3 prints Pages[1] and Pages[2].
                    pageEnd -= 1;
                    for (int i = pageStart; i <= pageEnd; ++i)
                    {
                        Canvas canvas = new Canvas();
                        pgDisplay.Page = document.Pages[i];
                        canvas.Width = pageSize.Width;
                        canvas.Height = pageSize.Height;
                        // Each page gets its own canvas sized to the area inside the borders, and
                        // the cloned display draws into it using the WPF scale settings created
                        // above.
                        pgDisplay.DrawToCanvas(canvas, settings);
                        canvas.Measure(pageSize);
                        // Set up a border in which we print
                        canvas.Arrange(new Rect(BORDERS, BORDERS, pageSize.Width, pageSize.Height));
                        // The arrange step offsets the canvas by BORDERS on both axes, leaving a
                        // margin inside the printable area, before the canvas is written as one
                        // printed page.
                        collator.Write(canvas, printDialog.PrintTicket);
                    }
                    collator.EndBatchWrite();
                    //we don't need this anymore, so set it free
                    document = null;
                }
            }
            finally
            {
                Application.Current.MainWindow = window;
            }
        }
        /// <summary>
        /// Points the display copy at the viewer's current page and empties its device and clip
        /// rectangles. When resetDisplay is true, it also sets both zoom axes to 1.0 and unfixes
        /// them, resets scrolling, and switches to ShrinkToFit. PrintDocument replaces the page on
        /// each loop iteration afterwards.
        /// </summary>
        private void SetupPageDisplayForPrinting(ImGearPresentationPageDisplay pageDisplay, bool resetDisplay = true)
        {
            pageDisplay.Page = imGearPageView.Display.Page;
            pageDisplay.Layout.DeviceRect.Empty();
            pageDisplay.Layout.ClipRect.Empty();

            if (resetDisplay)
            {
                // Zoom and scroll info are read relative to imGearPageView but applied to the
                // copy, so the visible display keeps its own zoom and scroll.
                ImGearZoomInfo zoomInfo = pageDisplay.GetZoomInfo(imGearPageView);
                zoomInfo.Vertical.Value = zoomInfo.Horizontal.Value = 1.0;
                zoomInfo.Vertical.Fixed = zoomInfo.Horizontal.Fixed = false;
                pageDisplay.UpdateZoomFrom(zoomInfo);

                ImGearScrollInfo scrollInfo = pageDisplay.GetScrollInfo(imGearPageView);
                scrollInfo.InitToDefault();
                pageDisplay.UpdateScrollFrom(imGearPageView, scrollInfo);

                pageDisplay.Layout.FitMode = ImGearFitModes.ShrinkToFit;
            }
        }
        /// <summary>
        /// Prepares a one-shot OCR selection. It remembers the view model, removes hidden
        /// rectangles left by earlier OCR selections, styles the selection outline and rectangle
        /// template, and switches the mouse to the rectangle tool. Recognition happens later, in
        /// PageView_MarkAdded, when the user finishes drawing.
        /// </summary>
        private void OCRImageText(ImageViewModel vm)
        {
            if (imGearPageView.Display == null ||
               imGearPageView.Display.Page == null)
                return;
            this._ocrMode = true;
            this._vmOCR = vm;
            this.DeleteOCRSelectionWithOutUpdate();

            Color color = Color.FromRgb(100, 45, 175);
            Brush brush = new SolidColorBrush(color);
            Style style = new Style(typeof(System.Windows.Shapes.Rectangle));
            Setter setter = new Setter(System.Windows.Shapes.Shape.StrokeProperty, brush);
            style.Setters.Add(setter);
            imGearPageView.MouseToolSettings.Annotation.SelectionStyle = style;

            IImGearRGBQuad black = new ImGearRGBQuad(255, 0, 0);
            IImGearRGBQuad red = new ImGearRGBQuad(0, 0, 0);
            imGearPageView.MouseToolSettings.Annotation.Templates.Rectangle.FillColor = black;
            // 127 is roughly half of the 255 used by the opaque redaction rectangles, so the
            // selection stays see-through while it is drawn.
            imGearPageView.MouseToolSettings.Annotation.Templates.Rectangle.Opacity = 127;
            imGearPageView.MouseToolSettings.Annotation.Templates.Rectangle.Border.Color = red;
            imGearPageView.MouseTool = ImGearMouseTool.Rectangle;
        }

        /// <summary>
        /// Removes rectangle marks that are hidden, which is the state PageView_MarkAdded leaves
        /// finished OCR selections in. Matches are gathered first and removed in a second loop so
        /// the ART page is not changed while it is being enumerated. The view is not redrawn here.
        /// </summary>
        public void DeleteOCRSelectionWithOutUpdate()
        {
            if (imGearPageView.Display == null ||
                imGearPageView.Display.Page == null)
                return;
            ImGearARTPage page = this._aRTPage;
            var hiddenMarks = new System.Collections.Generic.List<ART.ImGearARTMark>();
            foreach (ART.ImGearARTMark mark in page)
            {
                if (mark.Type == ART.ImGearARTMarkType.Rectangle &&
                    mark.Visible == false)
                {
                    hiddenMarks.Add(mark);
                }
            }
            foreach (ART.ImGearARTMark mark in hiddenMarks)
            {
                page.MarkRemove(mark);
            }
        }
        /// <summary>
        /// Replaces each character in the OCRBlackList setting with a space, then collapses double
        /// spaces in a single pass. With a blacklist of "|#", the text "A|#B" becomes "A  B" and
        /// then "A B". Four spaces in a row only shrink to two, because Replace does not rescan its
        /// own output.
        /// </summary>
        private string CleanOCRData(string data)
        {
            string x = Singleton.Setting.OCRBlackList;
            for (int i = 0; i < x.Length; i++)
            {
                char xc = x.ToCharArray()[i];
                data = data.Replace(xc.ToString(), " ");
            }
            data = data.Replace("  ", " ");
            return data;
        }
        /// <summary>
        /// Runs when a mark is added to the page. In OCR mode, the new mark is OCR'd and cleaned.
        /// Legal text and parcel IDs go to the view model, and clipboard mode copies the text. The
        /// mark is then hidden so the next OCR start can remove it. Separately, a point tagged
        /// "signaturepad_pt" opens the signature dialog and, if confirmed, adds the signature as an
        /// image mark.
        /// </summary>
        public void PageView_MarkAdded(object sender, ART.ImGearARTMarkEventArgs e)
        {
            if (this._ocrMode)
            {
                string ocrData = GetOCRRectText(e.Mark);
                ocrData = CleanOCRData(ocrData);
                if (this._vmOCR != null)
                {
                    switch (this._ocrType)
                    {
                        case OCRMode.OCRLegal:
                            this._vmOCR.CompleteOCRLegal(ocrData, this._vmOCR);
                            break;
                        case OCRMode.OCRParcelID:
                            this._vmOCR.CompleteOCRParcelID(ocrData, this._vmOCR);
                            break;
                        case OCRMode.OCRClipboard:
                            Clipboard.SetData(DataFormats.Text, ocrData);
                            break;
                    }
                }
                e.Mark.Visible = false;
            }
            // OCR mode is cleared on every added mark, including marks added while OCR mode was
            // off.
            this._ocrMode = false;

            if (e.Mark.UserData != null)
            {
                string udata = e.Mark.UserData.ToString();
                ART.ImGearARTUpdateType updatetype = ART.ImGearARTUpdateType.Last;
                if (udata == "signaturepad_pt")
                {
                    var surface = new SignatureWindow(
                        Signature: "Signature",
                        OriginalData: null,
                        IsUsed: "");
                    surface.ShowDialog();

                    if (surface.DialogResult.GetValueOrDefault() && surface.Signature != null)
                    {
                        // The ART image mark is built from a file name, so the signature bytes are
                        // written to a temp file first. The finally block deletes that file
                        // whether adding the mark succeeded or threw.
                        string saveName = Path.GetTempFileName();
                        try
                        {
                            File.WriteAllBytes(saveName, surface.Signature);
                            ART.ImGearARTPage _artpage = imGearPageView.Display.ARTPage as
                                ART.ImGearARTPage;
                            // The image is placed at the point mark's top-left corner with a fixed
                            // size of 500 by 100. It is tagged "signaturepad", which does not
                            // match the "signaturepad_pt" check above, and it carries the raw
                            // signature as Base64 in its attributes.
                            ART.ImGearARTMark igARTMark = new ART.ImGearARTImage(
                                bounds: new ImGearRectangle(e.Mark.Bounds.Left, e.Mark.Bounds.Top,
                                width: 500, height: 100),
                                filename: saveName);
                            igARTMark.UserData = "signaturepad";

                            igARTMark.UserDataAttributes.Add(
                                "SignatureImage",
                                Convert.ToBase64String(surface.Signature));
                            _artpage.AddMark(igARTMark, updatetype);
                            imGearPageView.Update();
                        }
                        finally
                        {
                            if (File.Exists(saveName))
                                File.Delete(saveName);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only rectangle marks are recognised, and other mark types return an empty string. The
        /// rectangle's area is copied out of the displayed raster page and given the source palette
        /// and resolution. It is then written as TIFF through a temp file, and those bytes go to
        /// the OCR engine. IsBusy on _vmOCR is raised for the duration and lowered in finally, even
        /// if OCR throws.
        /// </summary>
        public string GetOCRRectText(ImGearARTMark igARTMark)
        {
            try
            {
                this._vmOCR.IsBusy = true;
                // Gets the rectangle selected and OCR's the data
                // for the purposes of this function we will get the data from the currently selected area. 
                string ocrData = "";

                ImGearRasterPage page = (ImGearRasterPage)imGearPageView.Display.Page;
                if (igARTMark.Type == ART.ImGearARTMarkType.Rectangle)
                {
                    ART.ImGearARTRectangle rect = (ART.ImGearARTRectangle)igARTMark;
                    ImGearRectangle r = new ImGearRectangle(rect.X, rect.Y, rect.Width, rect.Height);
                    ImGearRasterPage smallPage = page.DuplicateRect(r);
                    smallPage.DIB.Palette = page.DIB.Palette;
                    smallPage.DIB.ImageResolution = page.DIB.ImageResolution;
                    ocrData = PerformOCRText(GetByteArrayFromRasterPage(smallPage));
                }
                return ocrData;
            }
            finally
            {
                this._vmOCR.IsBusy = false;
            }
        }
        /// <summary>
        /// Chooses the engine on first use, then passes the TIFF bytes to it for recognition.
        /// </summary>
        public string PerformOCRText(byte[] image)
        {
            SetOCREngine();
            return this._ocrEngine.GetOCRText(image);
        }
        /// <summary>
        /// Chooses from the ocrengine app setting: 1 gives MockOCR and 2 gives TessAdaptorOCR.
        /// Anything else, including a missing or non-numeric value that TryParse leaves as 0, gives
        /// AccusoftOCREngine. The choice is cached, so a changed setting only takes effect for a
        /// new ImageView.
        /// </summary>
        private void SetOCREngine()
        {
            if (this._ocrEngine == null)
            {
                string x = System.Configuration.ConfigurationManager.AppSettings["ocrengine"] ?? "";
                int v = 0;
                int.TryParse(x, out v);
                switch (v)
                {
                    case 1:
                        this._ocrEngine = new MockOCR();
                        break;
                    case 2:
                        this._ocrEngine = new TessAdaptorOCR();
                        break;
                    default:
                        this._ocrEngine = new AccusoftOCREngine();
                        break;
                }
            }
        }
        /// <summary>
        /// Writes the page to a new temp file as TIFF and returns the file's bytes.
        /// </summary>
        public static byte[] GetByteArrayFromRasterPage(ImGearRasterPage rasterPage)
        {
            string path = SaveRasterPageToTempFile(rasterPage);

            return File.ReadAllBytes(path);
        }
        /// <summary>
        /// Returns a unique temp path that now holds the page, written by SaveImage.
        /// </summary>
        private static string SaveRasterPageToTempFile(ImGearRasterPage rasterPage)
        {
            string path = Path.GetTempFileName();
            //since GetTempFileName creates the file, we need to delete it.
            if (File.Exists(path))
                File.Delete(path);
            ImageView.SaveImage(rasterPage, path);
            return path;
        }
        /// <summary>
        /// A null palette is replaced with an empty array, and then the page is written as frame 0
        /// of a CCITT Group 4 TIFF. OpenOrCreate reuses the file if one already exists at that
        /// path.
        /// </summary>
        public static void SaveImage(ImGearRasterPage newPage, string saveName)
        {
            if (newPage.DIB.Palette == null)
                newPage.DIB.Palette = new ImGearRGBQuad[0];
            using (FileStream fs = new FileStream(saveName, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                ImGearFileFormats.SavePage(newPage, fs, 0, ImGearSavingModes.Default, ImGearSavingFormats.Tiff6CCITT4);
            }
        }

        /// <summary>
        /// Plain scan with the driver UI hidden and duplex not requested.
        /// </summary>
        private void Scan(ImageViewModel vm)
        {
            ScanTheImage(false, false, vm);
        }
        /// <summary>
        /// Same as Scan, but asks the driver to enable duplex when it reports support for it.
        /// </summary>
        private void ScanDuplex(ImageViewModel vm)
        {
            ScanTheImage(false, true, vm);
        }
        /// <summary>
        /// Scan with the driver UI shown and duplex not requested.
        /// </summary>
        private void ScanUI(ImageViewModel vm)
        {
            ScanTheImage(true, false, vm);
        }
        /// <summary>
        /// Acquires a document from the shared TWAIN source and hands its TIFF bytes to
        /// vm.CompleteScan. Steps run in order: open the source, set UseUI, enable duplex if
        /// requested and supported, apply the stored brightness, acquire, then turn duplex off
        /// again. The finally block always turns the UI off and closes the source, ignoring errors.
        /// A cancel is recognised by its ImGearException message and ignored. Other
        /// ImGearExceptions are shown, and other exception types propagate.
        /// </summary>
        private void ScanTheImage(bool showUI, bool duplex, ImageViewModel vm, bool multiScan = false)
        {
            try
            {
                ImGearDocument resultDocument = null;
                bool wasDuplexChanged = false;
                int temp = 0;

                this.IMGearTWAIN.OpenSource("");

                this.IMGearTWAIN.UseUI = showUI;
                if (duplex)
                {
                    ImGearCap duplexCap = null;
                    try
                    {
                        // Reading Duplex is optional. If the driver throws, the error is logged
                        // and the scanner is treated as having no duplex support.
                        duplexCap = this.IMGearTWAIN.GetCapability(
                            ImGearCapabilities.Duplex, //0x1012 
                            ImGearMessages.Get); //1 
                    }
                    catch (Exception ex)
                    {
                        TraceLogging.LogInfo("Scanner Driver Does Not Support Getting Duplex Setting: " + ex.ToString());
                    }

                    ImGearDuplex duplexValue = ImGearDuplex.None;

                    if (duplexCap != null)
                    {
                        // The value is read according to how the driver packs it: the first array
                        // element, an enumeration's CurrentValueIndex, the single value, or a
                        // range's minimum. Each is parsed to an int and cast to ImGearDuplex. A
                        // failed parse yields 0 from TryParse.
                        switch (duplexCap.ContainerType)
                        {
                            case ImGearContainerType.Array:

                                ImGearCapArray array = duplexCap as ImGearCapArray;

                                int.TryParse(array[0].ToString(), out temp);

                                duplexValue = (ImGearDuplex)temp;

                                break;

                            case ImGearContainerType.Enumeration:
                                ImGearCapEnumeration enumeration =
                                    duplexCap as ImGearCapEnumeration;

                                int.TryParse(enumeration.CurrentValueIndex.ToString(), out temp);

                                duplexValue = (ImGearDuplex)temp;

                                break;

                            case ImGearContainerType.OneValue:
                                ImGearCapOneValue oneValue = duplexCap as ImGearCapOneValue;

                                int.TryParse(oneValue.Value.ToString(), out temp);

                                duplexValue = (ImGearDuplex)temp;

                                break;

                            case ImGearContainerType.Range:
                                ImGearCapRange range = duplexCap as ImGearCapRange;

                                int.TryParse(range.MinValue.ToString(), out temp);

                                duplexValue = (ImGearDuplex)temp;

                                break;
                        }
                    }

                    // Any duplex mode other than None counts as support. Only then is
                    // DuplexEnabled set, and the same flag later triggers switching it back off
                    // after acquisition.
                    if (duplexValue != ImGearDuplex.None)
                    {
                        wasDuplexChanged = true;
                    }

                    if (wasDuplexChanged)
                    {
                        ImGearCapOneValue cap = new ImGearCapOneValue(ImGearCapabilities.DuplexEnabled);
                        cap.Value = true;

                        try
                        {
                            this.IMGearTWAIN.SetCapability(cap, ImGearMessages.Set);
                        }
                        catch (Exception ex)
                        {
                            TraceLogging.LogInfo("Scanner Driver Does Not Support Duplex Setting: " + ex.ToString());
                        }
                    }
                }

                // If the currentBrightness is between negative 10 and positive 10 we should then
                // try changing the brightness.
                if (_currentBrightness > -11 && _currentBrightness < 11)
                {
                    // ChangeBrightness rounds to whole numbers, so the check above admits -10
                    // through 10 inclusive. Only a driver that reports BrightnessControl as a
                    // range is adjusted, and other container types are left alone.
                    ImGearCap resolutionCap = null;

                    try
                    {
                        resolutionCap = this.IMGearTWAIN.GetCapability(
                            ImGearCapabilities.BrightnessControl, //0x1101 
                            ImGearMessages.Get); //1 
                    }
                    catch (Exception ex)
                    {
                        TraceLogging.LogInfo("Scanner Driver Does Not Support Getting Brightness Setting: " + ex.ToString());
                    }

                    if (resolutionCap != null && resolutionCap.ContainerType == ImGearContainerType.Range)
                    {
                        ImGearCapRange range = (ImGearCapRange)resolutionCap;

                        double minValue = (double)range.MinValue;
                        double maxValue = (double)range.MaxValue;

                        bool isNegative1 = minValue < 0;
                        bool isNegative2 = maxValue < 0;

                        // Maps the -10..10 scale onto the driver's span in steps of one twentieth
                        // of its width. For a range of -1000 to 1000, the step is 2000 / 20 = 100,
                        // so brightness 5 sends 500. For 0 to 255, the step is 12.75, so
                        // brightness 4 sends 51.0. When both bounds are negative, the step is
                        // negated.
                        double divisibleAmount = ((Math.Abs(minValue) + Math.Abs(maxValue)) / 20) * ((isNegative1 && isNegative2) ? -1 : 1);

                        ((ImGearCapRange)resolutionCap).CurrentValue = Math.Round(_currentBrightness * divisibleAmount, 1);

                        try
                        {
                            this.IMGearTWAIN.SetCapability(resolutionCap, ImGearMessages.Set);
                        }
                        catch (Exception ex)
                        {
                            TraceLogging.LogInfo("Scanner Driver Does Not Support Brightness Setting: " + ex.ToString());
                        }
                    }
                }

                // All acquired pages come back as one document. GC.Collect runs right after
                // acquisition, before the document is re-encoded.
                resultDocument = imGearTWAIN.AcquireToDoc(useUI: -1);
                GC.Collect();

                vm.CompleteScan(this.GetDocumentBytes(resultDocument), vm);

                if (wasDuplexChanged)
                {
                    ImGearCapOneValue cap = new ImGearCapOneValue(ImGearCapabilities.DuplexEnabled);
                    cap.Value = false;

                    try
                    {
                        this.IMGearTWAIN.SetCapability(cap, ImGearMessages.Set);
                    }
                    catch (Exception ex)
                    {
                        TraceLogging.LogInfo("Scanner Driver Does Not Support Duplex Setting: " + ex.ToString());
                    }
                }

                // Reached only when acquisition succeeds. A chosen brightness therefore applies to
                // one successful scan and otherwise stays for the next attempt.
                _currentBrightness = 0;
            }
            catch (ImGearException e)
            {
                // The cancel text is matched case-insensitively anywhere in the message. Any other
                // ImGearException is shown with its full text.
                if (e.Message.ToLower().IndexOf("User canceled scanning".ToLower()) > -1)
                {
                    // Do nothing, user clicked the cancel button in the scan dialog.
                }
                else
                {
                    _messageBoxService.Show(
                        "Document cannot be scanned. " + e, "Error");
                }
            }
            finally
            {
                try
                {
                    IMGearTWAIN.UseUI = false;
                    IMGearTWAIN.CloseSource();
                }
                catch { }
            }
        }
        /// <summary>
        /// Saves all pages of the document as one multi-page TIFF with CCITT Group 4 compression.
        /// As in GetPageStream, the returned stream is already disposed, which still leaves ToArray
        /// usable.
        /// </summary>
        public MemoryStream GetDocumentStream(ImGearDocument doc)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                ImGearSaveOptions options = new ImGearSaveOptions();

                ImGearFileFormats.SaveDocument(doc, stream, 0, ImGearSavingModes.Default,
                    ImGearSavingFormats.Tiff6CCITT4, options);
                return stream;
            }
        }
        public byte[] GetDocumentBytes(ImGearDocument doc)
        {
            return GetDocumentStream(doc).ToArray();
        }
        private static bool isSourceOpen = false;
        /// <summary>
        /// Static, so one TWAIN object is shared by every ImageView in the process, and settings
        /// such as UseUI persist between calls.
        /// </summary>
        private static ImGearTWAIN imGearTWAIN;
        /// <summary>
        /// Created on first access with the UI turned off. If the object has no window handle, the
        /// handle of Application.Current.MainWindow is assigned, so the main window must exist when
        /// this is first read.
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
                        IntPtr windowsHandle = new WindowInteropHelper(Application.Current.MainWindow).Handle;
                        imGearTWAIN.WindowHandle = windowsHandle;
                    }
                }
                return imGearTWAIN;
            }
        }
        /// <summary>
        /// Opens the source with the driver UI enabled. The cancel message checked below shows this
        /// step can present a source selection that the user may cancel. Afterwards the UI is
        /// always turned off and the source closed, with errors ignored.
        /// </summary>
        public void SelectScanSource()
        {
            this.IMGearTWAIN.UseUI = true;
            try
            {
                this.IMGearTWAIN.OpenSource("");

                isSourceOpen = true;
            }
            catch (Exception e)
            {
                // A cancelled selection is swallowed. Any other failure is wrapped in an Exception
                // with the message "SelectScanSource" and rethrown after the finally block runs.
                if (e.Message.Trim().ToLower().IndexOf("User canceled selection of Source.".ToLower()) <= -1)
                {
                    throw new Exception("SelectScanSource", e);
                }
            }
            finally
            {
                try
                {
                    IMGearTWAIN.UseUI = false;
                    IMGearTWAIN.CloseSource();
                }
                catch { }
            }
        }
        /// <summary>
        /// Whole-number brightness for the next scan, on the scale that ScanTheImage maps to the
        /// driver's range. It is reset to 0 after a successful acquisition, and 0 is still sent to
        /// the driver as 0.
        /// </summary>
        private double _currentBrightness = 0;
        /// <summary>
        /// Shows the brightness dialog owned by DocumentWindow and stores its result rounded to a
        /// whole number. The value is read whether or not the dialog was confirmed. Math.Round
        /// rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        private void ChangeBrightness()
        {
            _currentBrightness = 0;
            var brightness = new ImageBrightnessControl();
            brightness.Owner = DocumentWindow.GetInstance();
            brightness.ShowDialog();

            _currentBrightness = Math.Round(brightness.Brightness, 0);
        }

        /// <summary>
        /// Only changes what a click in the viewer does; the zoom itself happens on the next click.
        /// </summary>
        private void ZoomIn()
        {
            imGearPageView.MouseTool = ImGearMouseTool.ZoomInPoint;
        }

        private void ZoomOut()
        {
            imGearPageView.MouseTool = ImGearMouseTool.ZoomOutPoint;
        }
        /// <summary>
        /// Resets only the vertical factor to 1 and unfixes both axes, letting the display's fit
        /// mode compute the zoom again. Called before each fit-mode change and on every image load.
        /// </summary>
        private void ResetZoom()
        {
            ImGearZoomInfo zoomInfo = imGearPageView.Display.GetZoomInfo(imGearPageView);
            zoomInfo.Vertical.Value = 1;
            zoomInfo.Vertical.Fixed = zoomInfo.Horizontal.Fixed = false;
            imGearPageView.Display.UpdateZoomFrom(zoomInfo);
        }
        /// <summary>
        /// Sets both axes to the same factor and marks them fixed, so the fit mode no longer
        /// overrides the zoom. The view is redrawn and the mouse returns to the arrow tool. A
        /// factor of 1.0 is actual size, 0.25 is a quarter, and 5.0 is five times.
        /// </summary>
        private void ZoomValue(double zoomCoef)
        {
            ImGearZoomInfo zoomInfo = imGearPageView.Display.GetZoomInfo(imGearPageView);
            zoomInfo.Vertical.Value = zoomCoef;
            zoomInfo.Horizontal.Value = zoomCoef;
            zoomInfo.Vertical.Fixed = zoomInfo.Horizontal.Fixed = true;
            imGearPageView.Display.UpdateZoomFrom(zoomInfo);
            imGearPageView.Update();
            imGearPageView.MouseTool = ImGearMouseTool.ArrowTool;

        }
        /// <summary>
        /// Preset levels used by the Zoom25 to Zoom500 actions, passed to ZoomValue as factors.
        /// </summary>
        private void Zoom25()
        {
            ZoomValue(0.25);
        }
        private void Zoom50()
        {
            ZoomValue(0.50);
        }
        private void Zoom100()
        {
            ZoomValue(1.0);
        }
        private void Zoom200()
        {
            ZoomValue(2.0);
        }
        private void Zoom300()
        {
            ZoomValue(3.0);
        }
        private void Zoom400()
        {
            ZoomValue(4.0);
        }
        private void Zoom500()
        {
            ZoomValue(5.0);
        }

        /// <summary>
        /// Like ZoomIn, these methods only select the mouse tool; the rectangle zoom, magnifier,
        /// mark selection, panning and pointer behaviours come from the viewer.
        /// </summary>
        public void ZoomRectangle()
        {
            imGearPageView.MouseTool = ImGearMouseTool.ZoomInRectangle;
        }
        public void Magnify()
        {
            imGearPageView.MouseTool = ImGearMouseTool.MagnifyPoint;
        }
        public void SelectMarkMode()
        {
            imGearPageView.MouseTool = ImGearMouseTool.SelectMark;
        }
        public void HandMode()
        {
            imGearPageView.MouseTool = ImGearMouseTool.Hand;
        }
        public void ArrowMode()
        {
            imGearPageView.MouseTool = ImGearMouseTool.ArrowTool;
        }
        /// <summary>
        /// Tags the point template so the next point drawn carries "signaturepad_pt", which
        /// PageView_MarkAdded turns into a signature dialog. The tag stays on the template, so
        /// later points are tagged as well.
        /// </summary>
        private void SignaturePad()
        {
            imGearPageView.MouseToolSettings.Annotation.Templates.Point.UserData = "signaturepad_pt";
            imGearPageView.MouseTool = ImGearMouseTool.Point;
        }

        /// <summary>
        /// Redaction tool that draws opaque rectangles, with the same purple selection outline used
        /// for OCR selections. The rectangle stays an annotation until BurnIn flattens it into the
        /// pixels.
        /// </summary>
        private void BlackOut()
        {
            Color color = Color.FromRgb(100, 45, 175);
            Brush brush = new SolidColorBrush(color);
            Style style = new Style(typeof(System.Windows.Shapes.Rectangle));
            Setter setter = new Setter(System.Windows.Shapes.Shape.StrokeProperty, brush);
            style.Setters.Add(setter);
            imGearPageView.MouseToolSettings.Annotation.SelectionStyle = style;

            // Black border with solid black background
            IImGearRGBQuad black = new ImGearRGBQuad(0, 0, 0);
            imGearPageView.MouseToolSettings.Annotation.Templates.Rectangle.FillColor = black;
            imGearPageView.MouseToolSettings.Annotation.Templates.Rectangle.Opacity = 255;
            imGearPageView.MouseToolSettings.Annotation.Templates.Rectangle.Border.Color = black;
            imGearPageView.MouseTool = ImGearMouseTool.Rectangle;
        }
        private void WhiteOut()
        {
            // Same as BlackOut but with an opaque white fill and border, which covers content in
            // white until it is burned in.
            Color color = Color.FromRgb(100, 45, 175);
            Brush brush = new SolidColorBrush(color);
            Style style = new Style(typeof(System.Windows.Shapes.Rectangle));
            Setter setter = new Setter(System.Windows.Shapes.Shape.StrokeProperty, brush);
            style.Setters.Add(setter);
            imGearPageView.MouseToolSettings.Annotation.SelectionStyle = style;

            // White border with solid white background.
            IImGearRGBQuad white = new ImGearRGBQuad(255, 255, 255);
            imGearPageView.MouseToolSettings.Annotation.Templates.Rectangle.FillColor = white;
            imGearPageView.MouseToolSettings.Annotation.Templates.Rectangle.Opacity = 255;
            imGearPageView.MouseToolSettings.Annotation.Templates.Rectangle.Border.Color = white;
            imGearPageView.MouseTool = ImGearMouseTool.Rectangle;
        }
        /// <summary>
        /// Text tool with an opaque box behind the text, so typed text hides whatever lies beneath
        /// it.
        /// </summary>
        private void TextAnn()
        {
            // White border and solid white background with black text.
            IImGearRGBQuad white = new ImGearRGBQuad(255, 255, 255);
            IImGearRGBQuad black = new ImGearRGBQuad(0, 0, 0);
            imGearPageView.MouseToolSettings.Annotation.Templates.Text.Border.Color = white;
            imGearPageView.MouseToolSettings.Annotation.Templates.Text.FillColor = white;
            imGearPageView.MouseToolSettings.Annotation.Templates.Text.TextColor = black;
            imGearPageView.MouseToolSettings.Annotation.Templates.Text.Opacity = 255;
            imGearPageView.MouseTool = ImGearMouseTool.Text;
        }

        /// <summary>
        /// Changes the font of the first selected text mark only. Its ART style is mapped to a
        /// System.Drawing style, a font dialog is shown, and the chosen name, size and style are
        /// copied back. A cancelled dialog leaves the mark unchanged. Combined styles such as bold
        /// italic match no case, so they reach the dialog as Regular, and when chosen they leave
        /// the mark's previous style in place.
        /// </summary>
        public void ChangeTextFont()
        {
            ART.ImGearARTPage page = this._aRTPage;
            if (page == null)
                return;
            foreach (ART.ImGearARTMark mark in page)
            {
                if (page.MarkIsSelected(mark) &&
                    mark.Type == ART.ImGearARTMarkType.Text)
                {
                    ART.ImGearARTText text = (ART.ImGearARTText)mark;

                    System.Drawing.FontStyle fontStyle = System.Drawing.FontStyle.Regular;
                    switch (text.FontStyleART)
                    {
                        case ART.ImGearARTFontStyles.Bold: fontStyle = System.Drawing.FontStyle.Bold; break;
                        case ART.ImGearARTFontStyles.Italic: fontStyle = System.Drawing.FontStyle.Italic; break;
                        case ART.ImGearARTFontStyles.Regular: fontStyle = System.Drawing.FontStyle.Regular; break;
                        case ART.ImGearARTFontStyles.Strikeout: fontStyle = System.Drawing.FontStyle.Strikeout; break;
                        case ART.ImGearARTFontStyles.Underline: fontStyle = System.Drawing.FontStyle.Underline; break;
                    }

                    System.Drawing.Font inFont = new System.Drawing.Font(text.FontName, text.FontSize, fontStyle);
                    System.Drawing.Font fuser = GetFont(inFont);
                    if (fuser == null)
                        return;
                    text.FontName = fuser.Name;
                    text.FontSize = fuser.Size;
                    switch (fuser.Style)
                    {
                        case System.Drawing.FontStyle.Bold: text.FontStyleART = ART.ImGearARTFontStyles.Bold; break;
                        case System.Drawing.FontStyle.Italic: text.FontStyleART = ART.ImGearARTFontStyles.Italic; break;
                        case System.Drawing.FontStyle.Regular: text.FontStyleART = ART.ImGearARTFontStyles.Regular; break;
                        case System.Drawing.FontStyle.Strikeout: text.FontStyleART = ART.ImGearARTFontStyles.Strikeout; break;
                        case System.Drawing.FontStyle.Underline: text.FontStyleART = ART.ImGearARTFontStyles.Underline; break;
                    }
                    imGearPageView.Update();
                    break;
                }
            }
        }

        /// <summary>
        /// Wraps a Windows Forms FontDialog and returns the chosen font, or null on cancel. A null
        /// argument leaves the dialog on its default font.
        /// </summary>
        public System.Drawing.Font GetFont(System.Drawing.Font font)
        {
            var fd = new System.Windows.Forms.FontDialog();
            if (font != null)
            {
                fd.Font = font;

            }
            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return fd.Font;
            }

            return null;
        }
        public System.Drawing.Font GetFont()
        {
            return GetFont(null);
        }

        /// <summary>
        /// Removes every mark, including hidden OCR rectangles and signatures, and returns the
        /// mouse to the arrow tool.
        /// </summary>
        private void ClearAnnotations()
        {
            if (this._aRTPage != null) this._aRTPage.RemoveMarks();
            this.ArrowMode();
        }

        /// <summary>
        /// Flattens all annotations into the image. It does nothing when there are no marks.
        /// Otherwise it exports the display with its marks as a new page, puts that page into the
        /// document, clears the marks, and stores the new page bytes on the view model.
        /// GetBurnedInImagePage has already set imGearPageView.Page to the exported page before the
        /// Remove call runs.
        /// </summary>
        public void BurnIn(ImageViewModel vm)
        {
            ImGearARTPage page = this._aRTPage;
            if (page == null || page.MarkCount == 0)
            {
                return;
            }
            // copy modifications into our copy
            ImGearPage pg = GetBurnedInImagePage();
            // remove the base frame since we need
            // to create a new frame each time
            _igWordDocument.Pages.Remove(imGearPageView.Page);
            // add a new frame with data
            _igWordDocument.Pages.Add(pg);
            // remove annotations from screen and page
            page.RemoveMarks();
            // update
            UpdateSourceImage(vm);
            // Redraws once the marks are gone and the view model holds the flattened image.
            imGearPageView.Update();
        }

        /// <summary>
        /// Deselects all marks, exports the display as a page, and brings it back toward the source
        /// page's bit depth. Sources of 1, 4 and 8 bits are reduced with those bit counts, using
        /// the Ordered method for 8. 32-bit sources are converted to grayscale, and other depths
        /// keep the exported format. The result becomes the viewer's page, and the marks are
        /// removed so they are not drawn again over the burned-in copy.
        /// </summary>
        private ImGearPage GetBurnedInImagePage()
        {
            ImGearARTPage page = imGearPageView.Display.ARTPage as ImGearARTPage;
            page.SelectMarks(false);
            ImGearPage pg = imGearPageView.Display.Export();
            // copy data bit depth 
            switch (imGearPageView.Page.DIB.BitDepth)
            {
                case 1:
                    ImGearRasterProcessing.Reduce((ImGearRasterPage)pg, new ImGearColorSpace(ImGearColorSpaceIDs.Bitonal), new int[] { 1 }, ImGearReductionMethods.Normal);
                    break;
                case 4:
                    ImGearRasterProcessing.Reduce((ImGearRasterPage)pg, new ImGearColorSpace(ImGearColorSpaceIDs.Bitonal), new int[] { 4 }, ImGearReductionMethods.Normal);
                    break;
                case 8:
                    ImGearRasterProcessing.Reduce((ImGearRasterPage)pg, new ImGearColorSpace(ImGearColorSpaceIDs.Bitonal), new int[] { 8 }, ImGearReductionMethods.Ordered);
                    break;
                case 32:
                    ImGearRasterProcessing.ConvertColorSpace((ImGearRasterPage)pg, new ImGearColorSpace(ImGearColorSpaceIDs.GrayScale));
                    break;
            }
            imGearPageView.Page = pg;
            // remove temporary items
            page.RemoveMarks();
            return pg;
        }
    }
}
