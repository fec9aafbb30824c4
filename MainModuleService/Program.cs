using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using Jury.ServiceAgent;

namespace Jury.MainModuleService
{
    /// <summary>
    /// Hosts the application server (MainModuleService) at the address in the config file's appSettings
    /// (WCF_EndPoint), with the binding the client builds for an http endpoint. The database is the
    /// active connection of JuryConnections.xml beside the program.
    /// </summary>
    public class Program
    {
        public static ServiceHost CreateHost(string address)
        {
            var binding = new BasicHttpBinding
            {
                CloseTimeout = new TimeSpan(0, 5, 0),
                OpenTimeout = new TimeSpan(0, 5, 0),
                ReceiveTimeout = new TimeSpan(0, 5, 0),
                SendTimeout = new TimeSpan(0, 5, 0),
                MaxBufferPoolSize = Int32.MaxValue,
                MaxBufferSize = Int32.MaxValue,
                MaxReceivedMessageSize = Int32.MaxValue
            };
            binding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
            binding.ReaderQuotas.MaxDepth = Int32.MaxValue;
            binding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;

            var host = new ServiceHost(typeof(MainModuleService));
            ServiceEndpoint endpoint = host.AddServiceEndpoint(typeof(IMainModuleService), binding, address);
            foreach (OperationDescription operation in endpoint.Contract.Operations)
            {
                operation.Behaviors.Remove<DataContractSerializerOperationBehavior>();
                operation.Behaviors.Add(new SerializerBehavior(operation));
            }
            return host;
        }

        /// <summary>
        /// Lets a message carry an object graph of any size, as the binding's quotas do. (Mono's formatter
        /// takes the serializer from this CreateSerializer overload, not from the behavior's settings.)
        /// </summary>
        private class SerializerBehavior : DataContractSerializerOperationBehavior
        {
            public SerializerBehavior(OperationDescription operation) : base(operation) { }

            public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
            {
                return new DataContractSerializer(type, name, ns, knownTypes, Int32.MaxValue, false, false, null);
            }
        }

        public static void Main()
        {
            string address = ConfigurationManager.AppSettings["WCF_EndPoint"];
            using (ServiceHost host = CreateHost(address))
            {
                host.Open();
                Console.WriteLine("MainModuleService on " + address + " (" + ConnectionSingleton.Instance.ActiveConnection.ConnectionKey + "). Enter ends it.");
                Console.ReadLine();
            }
        }
    }
}
