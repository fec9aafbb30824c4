// Stand-in for RandomOps.Random: the base of every generator, drawing uniform numbers in [0, 1)
// and indices from them.
namespace RandomOps
{
    public abstract class Random
    {
        /// <summary>A uniform number in [0, 1).</summary>
        public abstract double Uniform();

        /// <summary>A uniform index in 0 to n-1.</summary>
        public virtual int Index(int n)
        {
            int index = (int)(Uniform() * n);
            return index < n ? index : n - 1;
        }
    }
}
