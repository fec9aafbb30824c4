// Stand-in for MultipartDataMediaFormatter's HttpFile: a file sent in a multipart/form-data request.
namespace MultipartDataMediaFormatter.Infrastructure
{
    public class HttpFile
    {
        public HttpFile(string fileName, byte[] buffer)
        {
            FileName = fileName;
            Buffer = buffer;
        }

        public string FileName { get; }
        public byte[] Buffer { get; }
    }
}
