using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.Infrastructure.CrossCutting.Utilities.ImageManipulation;
using Xunit;

namespace Jury.Tests.CrossCutting
{
    public class DocumentImageTests
    {
        static byte[] Png(int width, int height, Color color)
        {
            using (var bitmap = new Bitmap(width, height))
            using (var stream = new MemoryStream())
            {
                using (var graphics = Graphics.FromImage(bitmap)) graphics.Clear(color);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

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
            var pdf = ConvertTifToPDF.Convert(new[] { Png(200, 100, Color.Red), Png(80, 120, Color.Blue) });
            var juror = new Juror();

            juror.AddDocumentImage("Doctor note", 5, pdf, ".PDF", new DocumentImageSaveProps(new List<Setting>()));

            var images = juror.Documents.Single().DocumentImages;
            Assert.Equal(new int?[] { 1, 2 }, images.Select(t => t.ImageSequence));
            AssertPage(images[0].TempImageBytes, 200, Color.Red);
            AssertPage(images[1].TempImageBytes, 80, Color.Blue);
        }
    }
}
