// Stand-in for RandomOps.RanUInt32: a generator of whole 32-bit numbers; Uniform and Index are
// taken from them.
namespace RandomOps
{
    public abstract class RanUInt32 : Random
    {
        /// <summary>The next 32-bit number of the sequence.</summary>
        public abstract uint Rand();

        public override double Uniform()
        {
            return Rand() * (1.0 / 4294967296.0);
        }
    }
}
