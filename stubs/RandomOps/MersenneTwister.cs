// Stand-in for RandomOps.MersenneTwister: MT19937 of Matsumoto and Nishimura (1998), seeded by
// one number (init_genrand) or by an array (init_by_array).
namespace RandomOps
{
    public class MersenneTwister : RanUInt32Array
    {
        const int N = 624;
        const int M = 397;
        const uint MatrixA = 0x9908b0df;
        const uint UpperMask = 0x80000000;
        const uint LowerMask = 0x7fffffff;

        readonly uint[] mt = new uint[N];
        int mti = N + 1;

        public MersenneTwister(uint[] seeds)
        {
            Seed(seeds);
        }

        public override int SeedLength { get { return N; } }

        public void Seed(uint seed)
        {
            mt[0] = seed;
            for (mti = 1; mti < N; mti++)
                mt[mti] = 1812433253u * (mt[mti - 1] ^ (mt[mti - 1] >> 30)) + (uint)mti;
        }

        public override void Seed(uint[] seeds)
        {
            Seed(19650218u);
            int i = 1, j = 0;
            for (int k = N > seeds.Length ? N : seeds.Length; k > 0; k--)
            {
                mt[i] = (mt[i] ^ ((mt[i - 1] ^ (mt[i - 1] >> 30)) * 1664525u)) + seeds[j] + (uint)j;
                i++; j++;
                if (i >= N) { mt[0] = mt[N - 1]; i = 1; }
                if (j >= seeds.Length) j = 0;
            }
            for (int k = N - 1; k > 0; k--)
            {
                mt[i] = (mt[i] ^ ((mt[i - 1] ^ (mt[i - 1] >> 30)) * 1566083941u)) - (uint)i;
                i++;
                if (i >= N) { mt[0] = mt[N - 1]; i = 1; }
            }
            mt[0] = 0x80000000;
        }

        public override uint Rand()
        {
            uint y;
            if (mti >= N)
            {
                int kk;
                for (kk = 0; kk < N - M; kk++)
                {
                    y = (mt[kk] & UpperMask) | (mt[kk + 1] & LowerMask);
                    mt[kk] = mt[kk + M] ^ (y >> 1) ^ ((y & 1) * MatrixA);
                }
                for (; kk < N - 1; kk++)
                {
                    y = (mt[kk] & UpperMask) | (mt[kk + 1] & LowerMask);
                    mt[kk] = mt[kk + (M - N)] ^ (y >> 1) ^ ((y & 1) * MatrixA);
                }
                y = (mt[N - 1] & UpperMask) | (mt[0] & LowerMask);
                mt[N - 1] = mt[M - 1] ^ (y >> 1) ^ ((y & 1) * MatrixA);
                mti = 0;
            }

            y = mt[mti++];
            y ^= y >> 11;
            y ^= (y << 7) & 0x9d2c5680;
            y ^= (y << 15) & 0xefc60000;
            y ^= y >> 18;
            return y;
        }
    }
}
