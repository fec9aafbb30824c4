using System;
using System.Configuration;
using System.Net;
using System.Xml.Linq;

namespace Jury.Infrastructure.Google
{
    /// <summary>
    /// Driving distance between two addresses from the Distance Matrix web service (XML output).
    /// The key comes from the GoogleAPIKey setting; the service address from the
    /// GoogleDistanceMatrixURL app setting, else the public service.
    /// </summary>
    public static class GoogleDistanceMatrixAPI
    {
        public static string APIKey { get; set; }

        public static string APIURL { get; set; } =
            ConfigurationManager.AppSettings["GoogleDistanceMatrixURL"] ?? "https://maps.googleapis.com/maps/api/distancematrix/xml";

        public static DistanceMatrixResult GetMiles(string origin, string destination)
        {
            string url = APIURL + "?units=imperial&origins=" + Uri.EscapeDataString(origin ?? "")
                + "&destinations=" + Uri.EscapeDataString(destination ?? "")
                + "&key=" + Uri.EscapeDataString(APIKey ?? "");
            string xml;
            using (var client = new WebClient())
            {
                xml = client.DownloadString(url);
            }
            return DistanceMatrixResult.FromXml(xml);
        }
    }

    /// <summary>
    /// One origin/destination answer: the raw XML, the status text and the distance.
    /// </summary>
    public class DistanceMatrixResult
    {
        const double MetersPerMile = 1609.344;

        public string RawXML { get; set; }
        public string Info { get; set; }
        public double Miles { get; set; }

        public int MilesIntRoundAwayFromZero
        {
            get { return (int)Math.Round(Miles, MidpointRounding.AwayFromZero); }
        }

        public static DistanceMatrixResult FromXml(string xml)
        {
            var result = new DistanceMatrixResult { RawXML = xml };
            XElement root = XDocument.Parse(xml).Root;
            string status = (string)root.Element("status");
            XElement element = root.Element("row")?.Element("element");
            string elementStatus = (string)element?.Element("status");
            XElement distance = element?.Element("distance");
            if (status != "OK" || elementStatus != "OK" || distance == null)
            {
                result.Info = status + " " + elementStatus + " " + (string)root.Element("error_message");
                return result;
            }
            result.Miles = (double)distance.Element("value") / MetersPerMile;
            result.Info = status + ": " + (string)root.Element("origin_address") + " to "
                + (string)root.Element("destination_address") + ", " + (string)distance.Element("text");
            return result;
        }
    }
}
