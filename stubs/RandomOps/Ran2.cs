// Stand-in for RandomOps.Ran2: ran2 of Numerical Recipes in C (2nd ed.), L'Ecuyer's two
// combined generators with a Bays-Durham shuffle.
using System;

namespace RandomOps
{
    public class Ran2 : Random
    {
        const int IM1 = 2147483563, IM2 = 2147483399, IMM1 = IM1 - 1;
        const int IA1 = 40014, IA2 = 40692, IQ1 = 53668, IQ2 = 52774, IR1 = 12211, IR2 = 3791;
        const int NTAB = 32, NDIV = 1 + IMM1 / NTAB;
        const double AM = 1.0 / IM1, RNMX = 1.0 - 1.2e-7;

        int idum, idum2 = 123456789, iy;
        readonly int[] iv = new int[NTAB];

        /// <summary>Seeded from the clock.</summary>
        public Ran2() : this(Environment.TickCount) { }

        public Ran2(int seed)
        {
            idum = seed == int.MinValue ? int.MaxValue : Math.Abs(seed);
            if (idum < 1) idum = 1;
            idum2 = idum;
            for (int j = NTAB + 7; j >= 0; j--)
            {
                Step1();
                if (j < NTAB) iv[j] = idum;
            }
            iy = iv[0];
        }

        void Step1()
        {
            int k = idum / IQ1;
            idum = IA1 * (idum - k * IQ1) - k * IR1;
            if (idum < 0) idum += IM1;
        }

        public override double Uniform()
        {
            Step1();
            int k = idum2 / IQ2;
            idum2 = IA2 * (idum2 - k * IQ2) - k * IR2;
            if (idum2 < 0) idum2 += IM2;
            int j = iy / NDIV;
            iy = iv[j] - idum2;
            iv[j] = idum;
            if (iy < 1) iy += IMM1;
            double temp = AM * iy;
            return temp > RNMX ? RNMX : temp;
        }
    }
}
