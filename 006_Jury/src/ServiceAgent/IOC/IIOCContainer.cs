/*
 * Maps contract types to implementation types when registering, then hands back instances for a
 * contract through Resolve, either typed or as an object.
 */
namespace Jury.ServiceAgent.IOC
{
    public interface IIOCContainer
    {
        void Register<TContract, TImplementation>();
        void Register<TContract, TImplementation>(string key);
        void Register<TContract, TImplementation>(params object[] injectors);
        void Register<TContract, TImplementation>(string key, params object[] injectors);
        object Resolve(System.Type contract);
        T Resolve<T>();
        /// <summary>
        /// Keyed lookup takes the same string key as the keyed Register overloads.
        /// </summary>
        object Resolve(System.Type contract, string key);
        T Resolve<T>(string key);
    }
}
