/*
 * Checks the document images kept on a juror. A PDF built from PNG pages is split into one TIFF
 * image per page, and the image viewer's page operations keep the pages ordered and numbered. Two
 * helpers make solid-color PNGs and check a stored page by its width and by the color of one
 * pixel, so the pages are told apart by their size.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.Infrastructure.CrossCutting.Utilities.ImageManipulation;
using Jury.Infrastructure.CrossCutting.Utilities.Imaging;
using Xunit;

namespace Jury.Tests.CrossCutting
{
    public class DocumentImageTests
    {
        /// <summary>
        /// Makes a solid PNG of the given size; its width later identifies the page.
        /// </summary>
        static byte[] Png(int width, int height, Color color)
        {
            using (var bitmap = new Bitmap(width, height))
            using (var stream = new MemoryStream())
            {
                // Graphics.Clear fills every pixel, so any point sampled later shows the color.
                using (var graphics = Graphics.FromImage(bitmap)) graphics.Clear(color);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Decodes the bytes and checks the width and the pixel at (5, 5); every test page is at
        /// least 10 pixels each way, so that point lies inside it.
        /// </summary>
        static void AssertPage(byte[] tiff, int width, Color color)
        {
            using (var page = new Bitmap(new MemoryStream(tiff)))
            {
                Assert.Equal(width, page.Width);
                Assert.Equal(color.ToArgb(), page.GetPixel(5, 5).ToArgb());
            }
        }

        [Fact]
        public void An_uploaded_pdf_becomes_one_tiff_page_image_per_pdf_page()
        {
            // Two pages of different sizes and colors become a two-page PDF, passed in with an
            // upper-case .PDF extension.
            var pdf = ConvertTifToPDF.Convert(new[] { Png(200, 100, Color.Red), Png(80, 120, Color.Blue) });
            var juror = new Juror();

            juror.AddDocumentImage("Doctor note", 5, pdf, ".PDF", new DocumentImageSaveProps(new List<Setting>()));

            var images = juror.Documents.Single().DocumentImages;
            // Pages are numbered from 1 in PDF page order.
            Assert.Equal(new int?[] { 1, 2 }, images.Select(t => t.ImageSequence));
            AssertPage(images[0].TempImageBytes, 200, Color.Red);
            AssertPage(images[1].TempImageBytes, 80, Color.Blue);
        }

        /// <summary>
        /// The image viewer's page tools, as it calls them: pages inserted one by one before the
        /// current page keep their order, a page moved up swaps with the next, and removing a
        /// page closes the gap, so pages stay numbered 1..n.
        /// </summary>
        [Fact]
        public void Page_tools_keep_the_pages_in_order_numbered_from_one()
        {
            var juror = new Juror();
            var tiff = Tiff.FromSinglePagesToMultiPage(new List<byte[]> { Png(10, 10, Color.Red), Png(20, 10, Color.Green), Png(30, 10, Color.Blue) });
            juror.AddDocumentImage("Summons", 0, tiff, ".tif", new DocumentImageSaveProps(new List<Setting>()));
            IImages document = juror.Documents.Single();
            var saveProps = new DocumentImageSaveProps(new List<Setting>());
            // Decodes a page's TIFF bytes to get its width; the pages are 10, 20, 30, 40 and 50
            // wide, so the width names the page.
            System.Func<IImage, int> width = image => { using (var page = new Bitmap(new MemoryStream(((DocumentImage)image).TempImageBytes))) return page.Width; };
            System.Func<IEnumerable<int>> pages = () => document.Images.OrderBy(t => t.ImageSequence).Select(width).ToList();

            // Green is page 2, so inserting before it twice must put white and then black ahead of
            // it.
            var green = document.Images.Single(t => t.ImageSequence == 2);
            foreach (var newPage in new[] { Png(40, 10, Color.White), Png(50, 10, Color.Black) })
            {
                document.InsertNewImage(green).SetImageBytes(newPage, saveProps);
            }
            // Red 10, white 40, black 50, green 20, blue 30.
            Assert.Equal(new[] { 10, 40, 50, 20, 30 }, pages());

            // MoveUp on red at 1 swaps it with the next page: 40,10,50,20,30. Removing green
            // closes the gap: 40,10,50,30. MoveDown on the page now at 3, black, swaps it with the
            // one before: 40,50,10,30.
            document.MoveUp(document.Images.Single(t => t.ImageSequence == 1));
            document.RemoveImage(green);
            document.MoveDown(document.Images.Single(t => t.ImageSequence == 3));

            Assert.Equal(new[] { 40, 50, 10, 30 }, pages());
            // No gap or duplicate sequence numbers remain after the removal.
            Assert.Equal(new int?[] { 1, 2, 3, 4 }, document.Images.Select(t => t.ImageSequence).OrderBy(t => t));
        }
    }
}
