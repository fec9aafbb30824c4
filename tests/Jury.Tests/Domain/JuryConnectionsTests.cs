using System.IO;
using Jury.Domain.Entities;
using Xunit;

namespace Jury.Tests.Domain
{
    public class JuryConnectionsTests
    {
        [Fact]
        public void The_connection_file_lists_connections_and_a_blank_server_means_the_key_is_the_connection_string()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, @"<JuryConnections>
  <JuryConnection>
    <ConnectionKey>Data Source=jury.db</ConnectionKey>
    <ConnectionServer> </ConnectionServer>
    <DefaultLoginUserID>7</DefaultLoginUserID>
    <DefaultUserName>web</DefaultUserName>
    <TablesToAuditCheck>Juror,PoolJuror</TablesToAuditCheck>
  </JuryConnection>
  <JuryConnection>
    <ConnectionKey>Main</ConnectionKey>
    <ConnectionServer>dbhost</ConnectionServer>
    <ConnectionDatabase>Jury</ConnectionDatabase>
    <WCFConnection>true</WCFConnection>
  </JuryConnection>
</JuryConnections>");
            try
            {
                var connections = new JuryConnections();
                connections.ReLoadConnections(file);

                Assert.Equal(2, connections.Connections.Count);
                var first = connections.GetDefaultConnection();
                Assert.Equal("Data Source=jury.db", first.ConnectionKey);
                Assert.Null(first.ConnectionServer);
                Assert.Equal(7, first.DefaultLoginUserID);
                Assert.Equal("Juror,PoolJuror", first.TablesToAuditCheck);
                Assert.Equal("dbhost", connections.Connections[1].ConnectionServer);
                Assert.True(connections.Connections[1].WCFConnection);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Without_a_connection_file_there_is_no_connection()
        {
            var connections = new JuryConnections();
            connections.ReLoadConnections(Path.Combine(Path.GetTempPath(), "no-such-dir", JuryConnections.FileName));

            Assert.Empty(connections.Connections);
            Assert.Null(connections.GetDefaultConnection());
        }
    }
}
