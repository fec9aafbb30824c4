/*
 * Holds one process-wide IIOCContainer. The static field builds the single IoCFactory when the
 * type is first used, and its private constructor creates a UnityIOCContainer and configures it
 * before Instance can return it.
 */
namespace Jury.ServiceAgent.IOC
{
    public class IoCFactory
    {
        private IoCFactory()
        {
            this._CurrentContainer = new UnityIOCContainer();
            ConfigureContainer.Configure(this._CurrentContainer);
        }

        private static readonly IoCFactory instance = new IoCFactory();

        public static IoCFactory Instance
        {
            get { return instance; }
        }

        private readonly IIOCContainer _CurrentContainer;

        public IIOCContainer CurrentContainer
        {
            get { return _CurrentContainer; }
        }
    }
}
