using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jury.Infrastructure.CrossCutting.Utilities.ImageManipulation;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;

namespace Jury.Infrastructure.CrossCutting.Utilities.PDFToTif
{
    /// <summary>
    /// Turns an uploaded PDF into a multi-page TIFF, one page per PDF page.
    /// No PDF rasteriser is available here, so a page is not rendered: its largest image is
    /// taken, which for a scanned or photographed document is the page itself. A page without
    /// an image becomes a blank page of its size (at 200 dpi).
    /// </summary>
    public static class PDFConverter
    {
        public static byte[] GetTifFromPDF(byte[] pdf)
        {
            var pages = new List<Bitmap>();
            try
            {
                using (var document = PdfDocument.Open(pdf))
                {
                    foreach (var page in document.GetPages())
                    {
                        var image = page.GetImages().OrderByDescending(t => t.WidthInSamples * t.HeightInSamples).FirstOrDefault();
                        pages.Add(image == null ? BlankPage(page) : Decode(image));
                    }
                }
                return Tiff.WritePages(pages);
            }
            finally
            {
                pages.ForEach(t => t.Dispose());
            }
        }

        private static Bitmap Decode(IPdfImage image)
        {
            // PdfPig gives a PNG of the images it can decode; a JPEG (DCTDecode) image is kept
            // in the PDF as JPEG bytes.
            byte[] bytes;
            if (!image.TryGetPng(out bytes))
            {
                bytes = image.RawBytes.ToArray();
            }
            return Tiff.ReadPages(bytes)[0];
        }

        private static Bitmap BlankPage(Page page)
        {
            var bitmap = new Bitmap((int)(page.Width * 200 / 72), (int)(page.Height * 200 / 72));
            bitmap.SetResolution(200, 200);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
            }
            return bitmap;
        }
    }
}
