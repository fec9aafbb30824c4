// Stand-in for Mono's xsp4 web server: the HttpWorkerRequest that gives ASP.NET one request taken
// by the listener and gathers the answer it writes. The OWIN host stand-in builds its requests'
// HttpContext on it too.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Xsp4
{
    public class WorkerRequest : SimpleWorkerRequest
    {
        private readonly RequestData _request;
        private readonly string _path;
        private readonly string _query;
        private readonly string _filePath;
        private readonly string _pathInfo;
        private readonly MemoryStream _body = new MemoryStream();

        public readonly ResponseData Response = new ResponseData();
        public readonly ManualResetEvent Done = new ManualResetEvent(false);

        public WorkerRequest(RequestData request)
            : base(PagePath(request.RawUrl), QueryString(request.RawUrl), TextWriter.Null)
        {
            _request = request;
            var mark = request.RawUrl.IndexOf('?');
            _path = mark < 0 ? request.RawUrl : request.RawUrl.Substring(0, mark);
            _query = mark < 0 ? "" : request.RawUrl.Substring(mark + 1);
            // As xsp4 splits a path: what follows a segment with an extension (page.asmx/more) is path info,
            // the rest names the file, so a static file in a subfolder is found where it lies.
            var dot = _path.LastIndexOf('.');
            var slash = dot < 0 ? -1 : _path.IndexOf('/', dot);
            _filePath = slash < 0 ? _path : _path.Substring(0, slash);
            _pathInfo = slash < 0 ? "" : _path.Substring(slash);
        }

        private static string PagePath(string rawUrl)
        {
            var mark = rawUrl.IndexOf('?');
            return (mark < 0 ? rawUrl : rawUrl.Substring(0, mark)).TrimStart('/');
        }

        private static string QueryString(string rawUrl)
        {
            var mark = rawUrl.IndexOf('?');
            return mark < 0 ? "" : rawUrl.Substring(mark + 1);
        }

        public override string GetHttpVerbName() { return _request.Verb; }
        public override string GetHttpVersion() { return _request.Protocol; }
        public override string GetRawUrl() { return _request.RawUrl; }
        public override string GetUriPath() { return _path; }
        public override string GetQueryString() { return _query; }
        public override string GetFilePath() { return _filePath; }
        public override string GetPathInfo() { return _pathInfo; }
        public override string GetFilePathTranslated() { return Path.Combine(GetAppPathTranslated(), _filePath.TrimStart('/').Replace('/', Path.DirectorySeparatorChar)); }
        public override byte[] GetQueryStringRawBytes() { return Encoding.UTF8.GetBytes(_query); }
        public override string GetLocalAddress() { return _request.LocalAddress; }
        public override int GetLocalPort() { return _request.LocalPort; }
        public override string GetRemoteAddress() { return _request.RemoteAddress; }
        public override int GetRemotePort() { return _request.RemotePort; }
        public override string GetServerName() { return _request.LocalAddress; }

        public override string GetKnownRequestHeader(int index)
        {
            return Header(GetKnownRequestHeaderName(index));
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return Header(name);
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            return _request.Headers.Where(t => GetKnownRequestHeaderIndex(t[0]) < 0).Select(t => new[] { t[0], t[1] }).ToArray();
        }

        private string Header(string name)
        {
            var header = _request.Headers.FirstOrDefault(t => string.Equals(t[0], name, StringComparison.OrdinalIgnoreCase));
            return header == null ? null : header[1];
        }

        public override byte[] GetPreloadedEntityBody() { return _request.Body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int GetTotalEntityBodyLength() { return _request.Body.Length; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            Response.Status = statusCode;
            Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            Response.Headers.Add(new[] { GetKnownResponseHeaderName(index), value });
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            Response.Headers.Add(new[] { name, value });
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            _body.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var file = File.OpenRead(filename))
            {
                SendResponseFromFile(file, offset, length);
            }
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            throw new NotSupportedException();
        }

        private void SendResponseFromFile(Stream file, long offset, long length)
        {
            file.Seek(offset, SeekOrigin.Begin);
            var buffer = new byte[length < 0 ? file.Length - offset : length];
            var read = file.Read(buffer, 0, buffer.Length);
            _body.Write(buffer, 0, read);
        }

        /// <summary>
        /// Sends nothing, whereas HttpWorkerRequest's FlushResponse sends pending output to the
        /// client; here the whole answer leaves only after EndOfRequest.
        /// </summary>
        public override void FlushResponse(bool finalFlush)
        {
        }

        public override void EndOfRequest()
        {
            Response.Body = _body.ToArray();
            Done.Set();
        }
    }
}
