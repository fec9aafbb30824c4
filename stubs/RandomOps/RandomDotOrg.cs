// Stand-in for RandomOps.RandomDotOrg, which reads true random bytes from an internet service.
// No outside host is reached here: the read always fails, as it does with no connection, and the
// numbers come from the fallback generator the caller supplies, with FailedToSeed set.
namespace RandomOps
{
    public class RandomDotOrg : Random
    {
        readonly Random _fallback;

        /// <summary>True once a read from the service failed and the fallback generator took over.</summary>
        public static bool FailedToSeed { get; private set; }

        /// <param name="bufferSize">Bytes to read from the service at a time.</param>
        /// <param name="randFallback">Generator used when the service cannot be read.</param>
        /// <param name="numFallback">Numbers to take from the fallback before reading again.</param>
        public RandomDotOrg(int bufferSize, Random randFallback, int numFallback)
        {
            _fallback = randFallback;
            FailedToSeed = true;
        }

        public override double Uniform()
        {
            return _fallback.Uniform();
        }
    }
}
