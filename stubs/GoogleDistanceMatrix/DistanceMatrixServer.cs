// Stand-in for Google's Distance Matrix web service: answers GET maps/api/distancematrix/xml with
// origins, destinations and key, in the service's XML form. No map is at hand, so the driving
// distance is made from the addresses' ZIP codes: one mile per step between the two 5-digit codes
// (the same code gives one mile). An address without a ZIP code is NOT_FOUND; a request without a
// key is REQUEST_DENIED.
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace GoogleDistanceMatrix
{
    public class DistanceMatrixServer : IDisposable
    {
        const double MetersPerMile = 1609.344;

        private readonly HttpListener _listener = new HttpListener();

        public DistanceMatrixServer(string baseAddress)
        {
            BaseAddress = baseAddress.EndsWith("/") ? baseAddress : baseAddress + "/";
            _listener.Prefixes.Add(BaseAddress);
        }

        public string BaseAddress { get; }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                byte[] body;
                if (!context.Request.Url.AbsolutePath.EndsWith("/maps/api/distancematrix/xml"))
                {
                    context.Response.StatusCode = 404;
                    body = new byte[0];
                }
                else
                {
                    var query = HttpUtility.ParseQueryString(context.Request.Url.Query);
                    body = Encoding.UTF8.GetBytes(Answer(query["origins"], query["destinations"], query["key"]).ToString());
                    context.Response.ContentType = "application/xml; charset=UTF-8";
                }
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static XDocument Answer(string origin, string destination, string key)
        {
            var response = new XElement("DistanceMatrixResponse");
            if (string.IsNullOrWhiteSpace(key))
            {
                response.Add(new XElement("status", "REQUEST_DENIED"), new XElement("error_message", "The provided API key is invalid."));
                return new XDocument(response);
            }
            response.Add(new XElement("status", "OK"), new XElement("origin_address", origin), new XElement("destination_address", destination));
            var element = new XElement("element");
            // Each of origins and destinations is taken whole as one address, so a |-separated
            // list still gives one row of one element, unlike Google's service, which gives a row
            // per origin and an element per destination; the addresses also come back as sent, not
            // formatted.
            int? from = Zip(origin), to = Zip(destination);
            if (from == null || to == null)
            {
                element.Add(new XElement("status", "NOT_FOUND"));
            }
            else
            {
                double miles = Math.Max(1, Math.Abs(from.Value - to.Value));
                // Only a distance is given, where Google's elements also carry a duration.
                element.Add(new XElement("status", "OK"),
                    new XElement("distance", new XElement("value", (int)Math.Round(miles * MetersPerMile)), new XElement("text", miles + " mi")));
            }
            response.Add(new XElement("row", element));
            return new XDocument(response);
        }

        private static int? Zip(string address)
        {
            var match = Regex.Match(address ?? "", @"\b(\d{5})(-\d{4})?\s*$");
            return match.Success ? int.Parse(match.Groups[1].Value) : (int?)null;
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
