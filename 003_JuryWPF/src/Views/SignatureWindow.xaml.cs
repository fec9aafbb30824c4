/*
 * Captures a handwritten signature in a dialog, either from a connected signature pad or, when
 * none is connected, from mouse strokes drawn as Line shapes on a canvas. While the window is open
 * a 75 ms timer repeatedly renders the pad's signature into the image1 preview. On accept, the
 * input in use is turned into an image, averaged to gray, cropped to the bounding box of non-white
 * pixels, encoded as PNG and stored in Signature before the dialog reports a true result. Each
 * method that branches on the pad queries the connection again rather than relying on a stored
 * flag.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for SignatureWindow.xaml
    /// </summary>
    public partial class SignatureWindow : RadWindow
    {       
        /// <summary>
        /// PNG bytes, written only by SaveSignature(true); if the pad has no points or the canvas
        /// has no strokes it keeps its previous value (null on a new window), so callers should
        /// check it even when the dialog result is true.
        /// </summary>
        public byte[] Signature { get; set; }
        /// <summary>
        /// Owner is assigned before InitializeComponent and falls back to the main window instance
        /// when none is given. A connected pad collapses the mouse canvas, and a non-blank signText
        /// then replaces whichever instruction text is showing; null or whitespace leaves the text
        /// as it is.
        /// </summary>
        public SignatureWindow(string prompt, ContentControl owner = null, string signText = "")
        {
            if (owner == null)
            {
                Owner = MainWindow.GetInstance();
            }
            else
            {
                Owner = owner;
            }

            InitializeComponent();           

            Header = prompt;

            if (sigPlusNET1.TabletConnectQuery() == true)
            {
                paintSurfaceGrid.Visibility = Visibility.Collapsed;
                signatureText.Text = "Sign using your signature pad";
            }

            if ((signText ?? "").Trim() != "")
                signatureText.Text = signText;

            // StartSign puts the pad into its accepting state; without a pad it does nothing.
            StartSign();

        }

        private void Accept_Click(object sender, RoutedEventArgs e)
        {
            // Signature is built here, before the result is reported, because callers read it
            // after the dialog returns.
            SaveSignature(true);

            DialogResult = true;
            Close();

        }

        /// <summary>
        /// With a pad, the pad's points and the preview are wiped and StartSign is called again to
        /// return the pad to its accepting state; without one, removing every Line child erases the
        /// mouse drawing.
        /// </summary>
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            if (sigPlusNET1.TabletConnectQuery() == true)
            {
                sigPlusNET1.ClearTablet();
                image1.Source = null;
                StartSign();
            }
            else
            {
                paintSurface.Children.Clear();
            }
        }

       private void StartSign()
        {
            if (sigPlusNET1.TabletConnectQuery() == true)
            {
                // start accepting signature from tablet
                sigPlusNET1.SetTabletState(1);
            }
        }

        /// <summary>
        /// Has two modes. With saveToProperty false (the timer tick), the pad image is encoded as
        /// BMP into a stream that becomes image1's source, giving the live preview, and nothing is
        /// stored. With true, the image becomes PNG bytes in Signature. Once the pad has any
        /// points, the capture size is set to 500 by 100 in both modes, replacing the size
        /// Window_Loaded took from image1. Without a pad, only the true mode does anything, and it
        /// renders the canvas through SaveAsWriteableBitmap.
        /// </summary>
        private void SaveSignature(bool saveToProperty = false)
        {
            if (sigPlusNET1.TabletConnectQuery() == true)
            {
                if (sigPlusNET1.NumberOfTabletPoints() > 0)
                {
                    //varying image x size and y size capture info
                    sigPlusNET1.SetImageXSize(500);
                    sigPlusNET1.SetImageYSize(100);

                    // capture signature image
                    System.Drawing.Image tempimg = sigPlusNET1.GetSigImage();
                    if (saveToProperty)
                    {
                        // GrayScale changes and returns the Bitmap it is given, so graybmp and
                        // tempimg are the same object here.
                        using (System.Drawing.Bitmap graybmp = GrayScale((System.Drawing.Bitmap)tempimg))
                        {
                            using (System.Drawing.Bitmap trimmedBmp = ImageTrim(graybmp))
                            {
                                using (MemoryStream ms = new MemoryStream())
                                {
                                    trimmedBmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                                    Signature = ms.ToArray();
                                }
                            }
                        }
                        tempimg.Dispose();
                    }
                    else
                    {
                        MemoryStream ms = new MemoryStream();


                        tempimg.Save(ms, ImageFormat.Bmp);

                        BitmapImage bi = new BitmapImage();
                        bi.BeginInit();
                        bi.StreamSource = ms;
                        bi.EndInit();

                        image1.Source = bi;
                    }
                }
            }
            else
            {
                if (saveToProperty && paintSurface.Children.Count > 0)
                {
                    // The canvas is rendered to a WPF bitmap and re-encoded as a GDI+ Bitmap so
                    // GrayScale and ImageTrim can work on it. It then goes through the same gray,
                    // trim and PNG steps as the pad path.
                    using (System.Drawing.Bitmap graybmp = GrayScale(BitmapFromWriteableBitmap(this.SaveAsWriteableBitmap())))
                    {
                        using (System.Drawing.Bitmap trimmedBmp = ImageTrim(graybmp))
                        {
                            using (MemoryStream ms = new MemoryStream())
                            {
                                trimmedBmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                                Signature = ms.ToArray();
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Replaces each pixel in place with the integer mean of its red, green and blue values and
        /// full alpha; for example (255, 0, 0) becomes (85, 85, 85). No copy is made, and cost
        /// grows with width times height because of the per-pixel GetPixel and SetPixel calls.
        /// </summary>
        private System.Drawing.Bitmap GrayScale(System.Drawing.Bitmap bmp)
        {
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    System.Drawing.Color c = bmp.GetPixel(x, y);

                    int rgb = (c.R + c.G + c.B) / 3;
                    bmp.SetPixel(x, y, System.Drawing.Color.FromArgb(rgb, rgb, rgb));
                }
            }

            return bmp;
        }

        /// <summary>
        /// Crops to the smallest rectangle that holds every pixel whose RGB is not pure white,
        /// ignoring alpha. Pixels are read as 32-bit ARGB into one row-major array, so index i lies
        /// at row i / Width and column i % Width; in a 10-pixel-wide image, index 23 is row 2,
        /// column 3. The first non-white pixel found scanning forward gives the top row, and the
        /// first found scanning backward gives the bottom row. These two pixels seed the left and
        /// right bounds, which the row scan then widens.
        /// </summary>
        private static System.Drawing.Bitmap ImageTrim(System.Drawing.Bitmap img)
        {

            System.Drawing.Imaging.BitmapData bmData = img.LockBits(new System.Drawing.Rectangle(0, 0, img.Width, img.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            int[] pixels = new int[img.Width * img.Height];
            Marshal.Copy(bmData.Scan0, pixels, 0, pixels.Length);
            img.UnlockBits(bmData);


            //画像の左端右端上端下端を描画されているところに合わせたものに切り出す
            int xleft = bmData.Width;
            int xright = 0;
            int yupper = bmData.Height;
            int ylower = 0;

            //上端
            for (int i = 0; i < pixels.Length; i++)
            {
                int p = (pixels[i] & 0x00ffffff);
                if (p != 0xffffff)
                {
                    int y = i / bmData.Width;
                    int x = i % bmData.Width;
                    if (xleft > x) xleft = x;
                    if (xright < x) xright = x;
                    yupper = y;
                    ylower = y;
                    break;
                }
            }
            //下端
            for (int i = pixels.Length - 1; i >= 0; i--)
            {
                int p = (pixels[i] & 0x00ffffff);
                if (p != 0xffffff)
                {


                    int y = i / bmData.Width;
                    int x = i % bmData.Width;
                    if (xleft > x) xleft = x;
                    if (xright < x) xright = x;
                    ylower = y;
                    break;
                }
            }

            //左端右端
            if (ylower > yupper)
            {
                for (int y = yupper; y <= ylower; y++)
                {
                    for (int x = 0; x < xleft; x++)
                    {
                        int p2 = (pixels[(y * bmData.Width) + x] & 0x00ffffff);
                        if (p2 != 0xffffff)
                        {
                            if (xleft > x) xleft = x;
                            break;
                        }
                    }
                    for (int x = bmData.Width - 1; x > xright; x--)
                    {
                        int p2 = (pixels[(y * bmData.Width) + x] & 0x00ffffff);
                        if (p2 != 0xffffff)
                        {

                            if (xright < x) xright = x;
                            break;
                        }
                    }
                }
            }

            // When no pixel is non-white, yupper stays at the height and ylower at 0, which is the
            // only way yupper can exceed ylower; an uncropped copy is returned.
            if (yupper > ylower) return new System.Drawing.Bitmap(img);
            // Bounds are inclusive, hence the +1: columns 3 to 7 give a width of 5.
            int newWidth = xright - xleft + 1;
            int newHeight = ylower - yupper + 1;
            int[] trimPixel = new int[newWidth * newHeight];
            for (int y = yupper; y <= ylower; y++)
            {
                // Each source row is copied from its left bound into its slot in the tightly
                // packed crop buffer.
                Array.Copy(pixels, (y * bmData.Width) + xleft, trimPixel, (y - yupper) * newWidth, newWidth);
            }

            // The crop is written back through LockBits in the same ARGB layout it was read in.
            System.Drawing.Bitmap result = new System.Drawing.Bitmap(newWidth, newHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            System.Drawing.Imaging.BitmapData bmDataNew = result.LockBits(new System.Drawing.Rectangle(0, 0, newWidth, newHeight), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Marshal.Copy(trimPixel, 0, bmDataNew.Scan0, trimPixel.Length);
            result.UnlockBits(bmDataNew);

            return result;
        }

        /// <summary>
        /// Fires every 75 ms to refresh the pad preview; nothing is stored in Signature.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            SaveSignature(false);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Every 75 ms the preview is redrawn from the pad so strokes appear while signing. The
            // timer is a local and is stopped when the window closes.
            DispatcherTimer dispatcherTimer = new DispatcherTimer();
            Closed += (s, args) => dispatcherTimer.Stop();
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 75);
            dispatcherTimer.Start();
            // The preview capture size starts at image1's size so the pad image fits the preview.
            sigPlusNET1.SetImageXSize((int)image1.Width);
            sigPlusNET1.SetImageYSize((int)image1.Height);
        }

        /// <summary>
        /// The last point of the current stroke. Each mouse move draws a segment from here and then
        /// moves it forward, so a stroke is a chain of short Line children.
        /// </summary>
        Point currentPoint = new Point();
        private void Canvas_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                // when the mouse button is pressed set startpoint to current mouse position
                currentPoint = e.GetPosition(paintSurface);
            }
        }

        /// <summary>
        /// A new Line is added on every move while the left button is held, so the canvas child
        /// count grows with stroke length until Clear_Click removes them all.
        /// </summary>
        private void Canvas_MouseMove_1(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // create a new line
                Line line = new Line();
                line.Stroke = new BrushConverter().ConvertFromString("Black") as SolidColorBrush;
                // set the start point of the line to the currentpoint (which is set when we pressed the mouse button down
                line.X1 = currentPoint.X;
                line.Y1 = currentPoint.Y;
                // set the end point of the line to the current position of the mouse
                line.X2 = e.GetPosition(this.paintSurface).X;
                line.Y2 = e.GetPosition(this.paintSurface).Y;
                // set the currentpoint to the end point so the next line start from the current position
                currentPoint = e.GetPosition(this.paintSurface);
                // add the line to the canvas
                paintSurface.Children.Add(line);
            }
        }

        /// <summary>
        /// Converts the bitmap by BMP-encoding it into memory and building a GDI+ Bitmap from that
        /// stream.
        /// </summary>
        private System.Drawing.Bitmap BitmapFromWriteableBitmap(WriteableBitmap writeBmp)
        {
            System.Drawing.Bitmap bmp;
            using (MemoryStream outStream = new MemoryStream())
            {
                BitmapEncoder enc = new BmpBitmapEncoder();
                enc.Frames.Add(BitmapFrame.Create((BitmapSource)writeBmp));
                enc.Save(outStream);
                bmp = new System.Drawing.Bitmap(outStream);
            }
            return bmp;
        }

        /// <summary>
        /// saveAsWriteableBitmap
        /// </summary>
        /// <returns></returns>
        public WriteableBitmap SaveAsWriteableBitmap()
        {
            // Renders only the canvas at its actual size and 96 DPI, and returns null if the
            // canvas field is not set.
            if (paintSurface == null) return null;
            //Save current canvas transform
            Transform transform = paintSurface.LayoutTransform;
            //reset current transform (in case it is scaled or rotated)
            paintSurface.LayoutTransform = null;

            //Get the size of canvas
            Size size = new Size(paintSurface.ActualWidth, paintSurface.ActualHeight);
            //Measure and arrange the surface
            //VERY IMPORTANT

            paintSurface.Measure(size);
            // Arranging at a rectangle that starts at 0,0 puts the canvas at the render target's
            // top-left corner, so the output is not shifted by the canvas's position in the
            // window.
            paintSurface.Arrange(new Rect(size));

            //Create a render bitmap and push the surface to it
            RenderTargetBitmap renderBitmap = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96, 96, PixelFormats.Pbgra32);
            renderBitmap.Render(paintSurface);

            //Restore previously saved layout
            paintSurface.LayoutTransform = transform;
            //create and return a new WriteableBitmap using the RenderTargetBitmap
            return new WriteableBitmap(renderBitmap);
        }
    }
}
