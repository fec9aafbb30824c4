using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// The connections a program can use, read from the file JuryConnections.xml that ships beside
    /// it (in a web site, in the site folder or its bin folder):
    /// <code>
    /// &lt;JuryConnections&gt;
    ///   &lt;JuryConnection&gt;
    ///     &lt;ConnectionKey&gt;Data Source=jury.db&lt;/ConnectionKey&gt;
    ///     &lt;DefaultLoginUserID&gt;1&lt;/DefaultLoginUserID&gt;
    ///   &lt;/JuryConnection&gt;
    /// &lt;/JuryConnections&gt;
    /// </code>
    /// </summary>
    [XmlRoot("JuryConnections")]
    public class JuryConnections
    {
        public const string FileName = "JuryConnections.xml";

        public JuryConnections()
        {
            Connections = new List<JuryConnection>();
        }

        [XmlElement("JuryConnection")]
        public List<JuryConnection> Connections { get; set; }

        /// <summary>
        /// Reads the connection file beside the program. Without the file the list is empty.
        /// </summary>
        public void ReLoadConnections()
        {
            var folders = new[] { AppDomain.CurrentDomain.BaseDirectory, AppDomain.CurrentDomain.RelativeSearchPath };
            var file = folders.Where(t => !string.IsNullOrEmpty(t))
                              .SelectMany(t => t.Split(';'))
                              .Select(t => Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, t), FileName))
                              .FirstOrDefault(File.Exists);
            ReLoadConnections(file);
        }

        public void ReLoadConnections(string file)
        {
            Connections = new List<JuryConnection>();
            if (file == null || !File.Exists(file))
            {
                return;
            }
            using (var stream = File.OpenRead(file))
            {
                Connections = ((JuryConnections)new XmlSerializer(typeof(JuryConnections)).Deserialize(stream)).Connections;
            }
            // A blank server reads as none, so the key is used as the connection string.
            foreach (var connection in Connections.Where(t => string.IsNullOrWhiteSpace(t.ConnectionServer)))
            {
                connection.ConnectionServer = null;
            }
        }

        /// <summary>
        /// The first connection in the file, or null when there is none.
        /// </summary>
        public JuryConnection GetDefaultConnection()
        {
            return Connections.FirstOrDefault();
        }

        /// <summary>
        /// The connection with this friendly name (case and surrounding spaces aside), or null.
        /// </summary>
        public JuryConnection GetByFriendlyName(string name)
        {
            return Connections.FirstOrDefault(t => t.FriendlyConnectionName.CompareValue() == name.CompareValue());
        }
    }
}
