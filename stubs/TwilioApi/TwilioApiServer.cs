// Stand-in for Twilio's messaging REST API: answers POST /2010-04-01/Accounts/{AccountSid}/Messages.json
// (form fields To, From, Body, signed in with HTTP basic authentication) on an HttpListener bound to
// 127.0.0.1. Each text taken gets a new message SID, is written to the text folder as <sid>.json and
// is answered 201 with the message resource in JSON; a request Twilio would refuse gets its error
// JSON (code, message, status).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Script.Serialization;

namespace TwilioApi
{
    /// <summary>
    /// Takes a Messages POST from the listener thread through Answer and Handle, checks the path,
    /// the basic credentials and the To, From and Body fields, and stores each accepted text as
    /// JSON in the text folder. Unlike Twilio, it sends nothing: the stored message keeps the
    /// status queued.
    /// </summary>
    public class TwilioApiServer : IDisposable
    {
        private static readonly Regex MessagesPath = new Regex("^/2010-04-01/Accounts/(?<account>[^/]+)/Messages\\.json$");

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _accountSid;
        private readonly string _authToken;

        /// <summary>An empty accountSid takes every account.</summary>
        public TwilioApiServer(string baseAddress, string textFolder, string accountSid = null, string authToken = null)
        {
            BaseAddress = baseAddress.EndsWith("/") ? baseAddress : baseAddress + "/";
            TextFolder = Path.GetFullPath(textFolder);
            _accountSid = accountSid ?? "";
            _authToken = authToken ?? "";
            _listener.Prefixes.Add(BaseAddress);
        }

        public string BaseAddress { get; }

        public string TextFolder { get; }

        public void Start()
        {
            Directory.CreateDirectory(TextFolder);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            int status;
            object body;
            try
            {
                status = Handle(context.Request, out body);
            }
            catch (Exception ex)
            {
                status = 500;
                body = Error(500, 20500, "Internal Server Error: " + ex.Message);
            }
            var bytes = Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(body));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private int Handle(HttpListenerRequest request, out object body)
        {
            var match = MessagesPath.Match(request.Url.AbsolutePath);
            if (!match.Success || request.HttpMethod != "POST")
            {
                body = Error(404, 20404, "The requested resource " + request.Url.AbsolutePath + " was not found");
                return 404;
            }
            if (!SignedIn(request.Headers["Authorization"]))
            {
                body = Error(401, 20003, "Authenticate");
                return 401;
            }

            Dictionary<string, string> form;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                form = ParseForm(reader.ReadToEnd());
            }
            string to, from, text, serviceSid;
            form.TryGetValue("To", out to);
            form.TryGetValue("From", out from);
            form.TryGetValue("Body", out text);
            form.TryGetValue("MessagingServiceSid", out serviceSid);
            if (string.IsNullOrWhiteSpace(to))
            {
                body = Error(400, 21604, "A 'To' phone number is required.");
                return 400;
            }
            if (string.IsNullOrWhiteSpace(from) && string.IsNullOrWhiteSpace(serviceSid))
            {
                body = Error(400, 21603, "A 'From' phone number is required.");
                return 400;
            }
            if (string.IsNullOrEmpty(text) && !form.ContainsKey("MediaUrl"))
            {
                body = Error(400, 21602, "Message body is required.");
                return 400;
            }

            string account = match.Groups["account"].Value;
            string sid = "SM" + Guid.NewGuid().ToString("N");
            string now = DateTime.UtcNow.ToString("ddd, dd MMM yyyy HH:mm:ss +0000", System.Globalization.CultureInfo.InvariantCulture);
            string uri = "/2010-04-01/Accounts/" + account + "/Messages/" + sid + ".json";
            // num_media stays 0 even when MediaUrl is given, whereas Twilio counts the attached
            // media.
            var message = new Dictionary<string, object>
            {
                ["sid"] = sid,
                ["account_sid"] = account,
                ["messaging_service_sid"] = serviceSid,
                ["to"] = to,
                ["from"] = from,
                ["body"] = text ?? "",
                ["status"] = "queued",
                ["direction"] = "outbound-api",
                ["num_segments"] = Segments(text ?? "").ToString(),
                ["num_media"] = "0",
                ["date_created"] = now,
                ["date_updated"] = now,
                ["date_sent"] = null,
                ["price"] = null,
                ["price_unit"] = "USD",
                ["error_code"] = null,
                ["error_message"] = null,
                ["api_version"] = "2010-04-01",
                ["uri"] = uri,
                ["subresource_uris"] = new Dictionary<string, object> { ["media"] = uri.Replace(".json", "/Media.json") }
            };
            File.WriteAllText(Path.Combine(TextFolder, sid + ".json"), new JavaScriptSerializer().Serialize(message), Encoding.UTF8);
            body = message;
            return 201;
        }

        /// <summary>Basic user = account SID, password = auth token.</summary>
        private bool SignedIn(string authorization)
        {
            if (authorization == null || !authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                return false;
            string pair;
            try
            {
                pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
            }
            catch (FormatException)
            {
                return false;
            }
            int colon = pair.IndexOf(':');
            if (colon < 1)
                return false;
            // Unlike Twilio, the account in the path is never compared with the signed-in SID, so
            // any account path passes with the configured credentials.
            return _accountSid.Length == 0 || (pair.Substring(0, colon) == _accountSid && pair.Substring(colon + 1) == _authToken);
        }

        /// <summary>One segment holds 160 characters; a longer text goes in parts of 153.</summary>
        private static int Segments(string text)
        {
            // Counts by length alone, as if every text were GSM-7. A 161-character text gives
            // (161+152)/153 = 2. Twilio gives text with other characters segments of 70, then 67,
            // characters.
            return text.Length <= 160 ? 1 : (text.Length + 152) / 153;
        }

        private static Dictionary<string, string> ParseForm(string content)
        {
            var form = new Dictionary<string, string>();
            foreach (var pair in content.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                string name = Unescape(equals < 0 ? pair : pair.Substring(0, equals));
                form[name] = equals < 0 ? "" : Unescape(pair.Substring(equals + 1));
            }
            return form;
        }

        private static string Unescape(string value)
        {
            return Uri.UnescapeDataString(value.Replace('+', ' '));
        }

        private static Dictionary<string, object> Error(int status, int code, string message)
        {
            return new Dictionary<string, object> { ["code"] = code, ["message"] = message, ["status"] = status };
        }
    }
}
