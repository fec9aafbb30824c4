// Stand-in for RandomOps.KISS: George Marsaglia's KISS generator (1999), the sum of a
// multiply-with-carry pair, a congruential and a 3-shift-register generator.
namespace RandomOps
{
    public class KISS : RanUInt32Array
    {
        uint z = 362436069, w = 521288629, jsr = 123456789, jcong = 380116160;

        public override int SeedLength { get { return 4; } }

        /// <summary>Takes z, w, jsr and jcong in that order.</summary>
        public override void Seed(uint[] seeds)
        {
            z = seeds[0];
            w = seeds[1];
            jsr = seeds[2];
            jcong = seeds[3];
        }

        public override uint Rand()
        {
            z = 36969 * (z & 65535) + (z >> 16);
            w = 18000 * (w & 65535) + (w >> 16);
            uint mwc = (z << 16) + w;
            jcong = 69069 * jcong + 1234567;
            jsr ^= jsr << 17;
            jsr ^= jsr >> 13;
            jsr ^= jsr << 5;
            return (mwc ^ jcong) + jsr;
        }
    }
}
