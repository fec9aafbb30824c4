/*
 * Turns image bytes into recognized text. The byte-array overload loads the data as a document,
 * takes its first page and passes it as a raster page to the raster-page overload. That overload
 * imports, preprocesses and recognizes the page, then writes the body text to a temporary file,
 * reads it back and deletes it.
 */
using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Recognition;
using Jury.Infrastructure.CrossCutting.Utilities.OCR;
using System.IO;
using System.Reflection;

namespace Jury.WPF.ImageViewer
{
    public class AccusoftOCREngine : IOCRText
    {
        public string GetOCRText(byte[] image)
        {
            // The cast throws if the first page is not a raster page.
            return GetOCRText((ImGearRasterPage)GetImage(image));

        }

        public static ImGearPage GetImage(byte[] image)
        {
            ImGearDocument document = null;
            using (var streamImage = new MemoryStream(image))
            {
                document = ImGearFileFormats.LoadDocument(streamImage, 0, -1);
                // Only the first page is returned, so pages after it are ignored.
                return document.Pages[0];
            }

        }

        public string GetOCRText(ImGearRasterPage rasterPage)
        {
            var moduleFileName = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
            var filenameOnly = System.IO.Path.GetDirectoryName(moduleFileName);
            string recDLLPath = @"C:\Program Files (x86)\Accusoft\ImageGear.NET v19\Bin";


            ImGearRecognition recEngine = new ImGearRecognition(recDLLPath, true);
            ImGearRecPage recPageResult = recEngine.ImportPage(rasterPage);

            recPageResult.Image.Preprocess();
            recPageResult.Recognize();

            recEngine.OutputManager.CodePage = "Windows ANSI";
            recEngine.OutputManager.DirectTextFormat = ImGearRecDirectTextFormat.Body;

            var recTextPath = System.IO.Path.GetTempFileName();
            // GetTempFileName creates an empty file, so it is removed here and only its unique
            // name is kept for the writer.
            if (System.IO.File.Exists(recTextPath))
            {
                System.IO.File.Delete(recTextPath);
            }

            recEngine.OutputManager.WriteDirectText(recPageResult, recTextPath);

            // Both objects are released before the file is read, because the text is taken from
            // disk, not from the engine.
            recPageResult.Dispose();
            recEngine.Dispose();

            string tex = System.IO.File.ReadAllText(recTextPath);
            System.IO.File.Delete(recTextPath);
            return tex;
        }





    }
}
