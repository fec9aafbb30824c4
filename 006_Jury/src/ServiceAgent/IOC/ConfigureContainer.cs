/*
 * Registers, for each configured database connection, a database context plus a set of
 * repositories and services in the IOC container, all named by that connection's key. Configure
 * reloads the connection list, builds a connection string for each entry and registers the
 * context. ConfigureItems then registers the repository and service types under the same key and
 * passes the key to ConfigureGenerated. Resolving one of these types with a given connection key
 * therefore gives the instance registered for that connection.
 */
using Jury.Application.Custom;
using Jury.Domain.Repositories;
using Jury.Infrastructure;
using Jury.Infrastructure.DBContext;
using Jury.Infrastructure.Model;

namespace Jury.ServiceAgent.IOC
{
    public class ConfigureContainer
    {
        /// <summary>
        /// If the connection list is empty, the loop never runs and nothing at all is registered.
        /// </summary>
        public static void Configure(IIOCContainer ioc)
        {
            // The connection set is loaded afresh before the loop, so Connections holds whatever
            // ReLoadConnections finds.
            var connections = new Domain.Entities.JuryConnections();
            connections.ReLoadConnections();
            foreach (var connectDetails in connections.Connections)
            {
                // By default the key itself is used as the connection string. When
                // ConnectionServer is set, the string is instead generated from the server,
                // database, user ID, decrypted password and integrated-security flag.
                string connectionString = connectDetails.ConnectionKey;
                if (connectDetails.ConnectionServer != null) { connectionString = ConnectionGenerator.GenerateConnectionString(connectDetails.ConnectionServer, connectDetails.ConnectionDatabase, connectDetails.ConnectionUserID, connectDetails.ConnectionPasswordDecrypted, connectDetails.ConnectionIntegratedSecurity); }

                // The connection string is the LockingEntities constructor argument, so each key
                // resolves a context bound to its own database.
                ioc.Register<IDBContext, LockingEntities>(connectDetails.ConnectionKey, new Microsoft.Practices.Unity.InjectionConstructor(connectionString));
                ConfigureItems(ioc, connectDetails.ConnectionKey);
            }

        }

        /// <summary>
        /// Uses the same name the context got, so every type here is grouped with one connection.
        /// </summary>
        private static void ConfigureItems(IIOCContainer ioc, string key)
        {
            ioc.Register<IDBChangesRepository, Infrastructure.Repositories.DBChangesRepository>(key);
            ioc.Register<IImageManagementRepository, Infrastructure.Repositories.ImageManagementRepository>(key);
            ioc.Register<IJuryServiceRepository, Infrastructure.Repositories.JuryServiceRepository>(key);
            ioc.Register<IReportRunnerRepository, Infrastructure.Repositories.ReportRunnerRepository>(key);
            ioc.Register<IVenireServiceRepository, Infrastructure.Repositories.VenireServiceRepository>(key);
            ioc.Register<ICheckinServiceRepository, Infrastructure.Repositories.CheckinServiceRepository>(key);
            ioc.Register<IPanelServiceRepository, Infrastructure.Repositories.PanelServiceRepository>(key);
            ioc.Register<IJurorManagementServiceRepository, Infrastructure.Repositories.JurorManagementServiceRepository>(key);
            ioc.Register<IPaymentServiceRepository, Infrastructure.Repositories.PaymentServiceRepository>(key);
            ioc.Register<IImportServiceRepository, Infrastructure.Repositories.ImportServiceRepository>(key);
            ioc.Register<IQuestionnaireServiceRepository, Infrastructure.Repositories.QuestionnaireServiceRepository>(key);

            ioc.Register<IFeeCalculationService, FeeCalculationService>(key);
            ioc.Register<IImageManagementService, ImageManagementService>(key);
            ioc.Register<IJuryWindowsService, JuryWindowsService>(key);
            ioc.Register<ILogonService, LogonService>(key);
            ioc.Register<IPermissionService, PermissionService>(key);
            ioc.Register<IReportRunnerService, ReportRunnerService>(key);
            ioc.Register<IUserPreferenceManagementService, UserPreferenceManagementService>(key);
            ioc.Register<IVenireService, VenireService>(key);
            ioc.Register<ICheckinService, CheckinService>(key);
            ioc.Register<IPanelManagementService, PanelManagementService>(key);
            ioc.Register<IJurorManagementService, JurorManagementService>(key);
            ioc.Register<IPaymentService, PaymentService>(key);
            ioc.Register<IImportService, ImportService>(key);
            ioc.Register<IRandomService, RandomService>(key);
            ioc.Register<IQuestionnaireManagementService, QuestionnaireManagementService>(key);

            // Generated registrations come last and receive the same key.
            ConfigureGenerated.Configure(ioc, key);
        }
    }
}
