using System.Data.Entity;
using Jury.ServiceAgent;
using Jury.ServiceAgent.IOC;
using Xunit;

namespace Jury.Tests.ServiceAgent
{
    /// <summary>
    /// The tests that go through ServiceLocator share the process-wide connections and container, so
    /// they run one after another in this collection. Before its first test the connections of the
    /// JuryConnections.xml shipped beside the tests are read and registered, as a program does at
    /// its start; a test picks its database by pointing |DataDirectory| at its own folder.
    /// </summary>
    [CollectionDefinition("ServiceLocator")]
    public class ServiceLocatorCollection : ICollectionFixture<ServiceLocatorCollection.SharedConnections>
    {
        public class SharedConnections
        {
            public SharedConnections()
            {
                DbConfiguration.SetConfiguration(new SqlServerOnSqlite.SqlServerOnSqliteConfiguration());
                Assert.NotEmpty(ServiceLocator.Connections.Connections);
                // The container registers every connection of the file when it is first used.
                Assert.NotNull(IoCFactory.Instance.CurrentContainer);
            }
        }
    }
}
