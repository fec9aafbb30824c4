using System.Drawing.Imaging;
using System.IO;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Writer;

namespace Jury.Infrastructure.CrossCutting.Utilities.ImageManipulation
{
    /// <summary>
    /// Builds a PDF of a document's page images: one PDF page per image page, in order, each the
    /// image's size at its resolution.
    /// </summary>
    public static class ConvertTifToPDF
    {
        public static byte[] Convert(byte[][] images)
        {
            var builder = new PdfDocumentBuilder();
            foreach (var image in images)
            {
                foreach (var page in Tiff.ReadPages(image))
                {
                    using (page)
                    using (var png = new MemoryStream())
                    {
                        double width = page.Width * 72.0 / page.HorizontalResolution;
                        double height = page.Height * 72.0 / page.VerticalResolution;
                        page.Save(png, ImageFormat.Png);
                        builder.AddPage(width, height).AddPng(png.ToArray(), new PdfRectangle(0, 0, width, height));
                    }
                }
            }
            return builder.Build();
        }
    }
}
