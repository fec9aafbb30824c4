// Stand-in for RandomOps.RanUInt32Array: a 32-bit generator seeded with an array of numbers.
namespace RandomOps
{
    public abstract class RanUInt32Array : RanUInt32
    {
        /// <summary>How many numbers Seed(Random) draws.</summary>
        public abstract int SeedLength { get; }

        public abstract void Seed(uint[] seeds);

        /// <summary>
        /// Seeds this generator with SeedLength numbers drawn from another generator and returns them.
        /// </summary>
        public uint[] Seed(Random rand)
        {
            uint[] seeds = new uint[SeedLength];
            for (int i = 0; i < seeds.Length; i++)
                seeds[i] = (uint)(rand.Uniform() * 4294967296.0);
            Seed(seeds);
            return seeds;
        }
    }
}
