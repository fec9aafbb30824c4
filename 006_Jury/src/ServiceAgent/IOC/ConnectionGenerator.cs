/*
 * Builds connection strings for SQL Server. The first pair of methods returns a plain SqlClient
 * string, and the second pair wraps that string in an Entity Framework EntityClient string that
 * points at the Model1 mapping resources. Each EF method calls the SQL method with matching
 * parameters, so the SQL settings are decided in one place per overload.
 */
using System.Data.SqlClient;
using System.Data.Entity.Core.EntityClient;

namespace Jury.ServiceAgent.IOC
{
    public class ConnectionGenerator
    {
        public static string GenerateSQLServerConnectionString(string server, string database, string user, string pass, bool inegratedsecurity)
        {
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
            sqlBuilder.DataSource = server;
            sqlBuilder.InitialCatalog = database;
            sqlBuilder.IntegratedSecurity = inegratedsecurity;
            // UserID and Password are written even when integrated security is on; SQL Server then
            // signs in with the Windows identity, and these two values are not used for login.
            sqlBuilder.UserID = user;
            sqlBuilder.Password = pass;
            // This overload fixes MARS on and the application name; the overload below takes both
            // as arguments.
            sqlBuilder.MultipleActiveResultSets = true;
            sqlBuilder.ApplicationName = "Jury Framework";
            string sqlConnectionString = sqlBuilder.ConnectionString;
            return sqlConnectionString;
        }

        public static string GenerateSQLServerConnectionString(string server, string database, string user, string pass, bool inegratedsecurity,bool multiresultsets,string appname)
        {
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
            sqlBuilder.DataSource = server;
            sqlBuilder.InitialCatalog = database;
            sqlBuilder.IntegratedSecurity = inegratedsecurity;
            sqlBuilder.UserID = user;
            sqlBuilder.Password = pass;
            sqlBuilder.MultipleActiveResultSets = multiresultsets;
            sqlBuilder.ApplicationName = appname;
            string sqlConnectionString = sqlBuilder.ConnectionString;
            return sqlConnectionString;
        }
        
        public static string GenerateConnectionString(string server, string database, string user, string pass, bool inegratedsecurity)
        {
            EntityConnectionStringBuilder efbuilder = new EntityConnectionStringBuilder();

            efbuilder.Metadata =
                     "res://*/Model.Model1.csdl|" +
                     "res://*/Model.Model1.ssdl|" +
                     "res://*/Model.Model1.msl";
            efbuilder.Provider = "System.Data.SqlClient";
            efbuilder.ProviderConnectionString = GenerateSQLServerConnectionString(server, database, user, pass, inegratedsecurity);
            // For example, server S and database D with integrated security give
            // metadata=...;provider=System.Data.SqlClient;provider connection string="Data
            // Source=S;Initial Catalog=D;Integrated Security=True;...".
            string connectionstructur = efbuilder.ConnectionString;
            return connectionstructur;
        }
        public static string GenerateConnectionString(string server, string database, string user, string pass, bool inegratedsecurity, bool multiresultsets, string appname)
        {
            EntityConnectionStringBuilder efbuilder = new EntityConnectionStringBuilder();

            efbuilder.Metadata =
                     "res://*/Model.Model1.csdl|" +
                     "res://*/Model.Model1.ssdl|" +
                     "res://*/Model.Model1.msl";
            efbuilder.Provider = "System.Data.SqlClient";
            efbuilder.ProviderConnectionString = GenerateSQLServerConnectionString(server, database, user, pass, inegratedsecurity, multiresultsets, appname);
            string connectionstructur = efbuilder.ConnectionString;
            return connectionstructur;
        } 
    }
}
