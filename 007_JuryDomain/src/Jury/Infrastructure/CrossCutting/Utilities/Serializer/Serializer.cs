using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace Jury.Infrastructure.CrossCutting.Utilities.Serializer
{
    /// <summary>
    /// XML form of the entities and DTOs (their ToXML / LoadXML). DataContractSerializer is used
    /// because the entities are written for it: [IgnoreDataMember] on the parent back references
    /// keeps a child from writing its parent again, and the DBSynch snapshot, whose own DBSynch
    /// is empty, travels along as a nested element.
    /// </summary>
    public static class Serializer
    {
        public static string SerializeResponse(object response, Type type)
        {
            var serializer = new DataContractSerializer(type);
            using (var text = new StringWriter())
            {
                using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    serializer.WriteObject(writer, response);
                }
                return text.ToString();
            }
        }

        public static T DeserializeResponse<T>(string xml)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                return (T)serializer.ReadObject(reader);
            }
        }
    }
}
