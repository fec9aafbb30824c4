// Stand-in for MultipartDataMediaFormatter's HttpFile: a file sent in a multipart/form-data request.
namespace MultipartDataMediaFormatter.Infrastructure
{
    public class HttpFile
    {
        public HttpFile(string fileName, string mediaType, byte[] buffer)
        {
            FileName = fileName;
            MediaType = mediaType;
            Buffer = buffer;
        }

        public string FileName { get; set; }
        public string MediaType { get; set; }
        public byte[] Buffer { get; set; }
    }
}
