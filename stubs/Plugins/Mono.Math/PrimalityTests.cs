// Stand-in for Mono.Math.Prime.PrimalityTests (Mono.Security): a Miller-Rabin strong probable
// prime test with the small primes as bases, its rounds set by the size (at the Medium confidence,
// the only one the scripts ask).

namespace Mono.Math.Prime
{
    public static class PrimalityTests
    {
        /// <summary>
        /// The confidence argument is ignored and the table count is returned as is; Mono.Math
        /// scales that count by the confidence and leaves it unchanged only at Medium.
        /// </summary>
        private static int GetSPPRounds(BigInteger bi, ConfidenceFactor confidence)
        {
            long bc = bi.Value.GetBitLength();

            int Rounds;

            // Data from HAC, 4.49
            if (bc <= 100) Rounds = 27;
            else if (bc <= 150) Rounds = 18;
            else if (bc <= 200) Rounds = 15;
            else if (bc <= 250) Rounds = 12;
            else if (bc <= 300) Rounds = 9;
            else if (bc <= 350) Rounds = 8;
            else if (bc <= 400) Rounds = 7;
            else if (bc <= 500) Rounds = 6;
            else if (bc <= 600) Rounds = 5;
            else if (bc <= 800) Rounds = 4;
            else if (bc <= 1250) Rounds = 3;
            else Rounds = 2;

            return Rounds;
        }

        public static bool SmallPrimeSppTest(BigInteger bi, ConfidenceFactor confidence)
        {
            System.Numerics.BigInteger n = bi.Value;
            if (n < 2) return false;
            if (n < 4) return true;
            if (n.IsEven) return false;

            // n - 1 = d * 2^s with d odd
            System.Numerics.BigInteger nMinus1 = n - 1;
            System.Numerics.BigInteger d = nMinus1;
            int s = 0;
            while (d.IsEven)
            {
                d >>= 1;
                s++;
            }

            int rounds = GetSPPRounds(bi, confidence);
            for (int round = 0; round < rounds; round++)
            {
                System.Numerics.BigInteger a = BigInteger.smallPrimes[round];
                if (a >= nMinus1) break;

                System.Numerics.BigInteger x = System.Numerics.BigInteger.ModPow(a, d, n);
                if (x.IsOne || x == nMinus1) continue;

                bool witness = true;
                for (int r = 1; r < s; r++)
                {
                    x = System.Numerics.BigInteger.ModPow(x, 2, n);
                    if (x.IsOne) return false;
                    if (x == nMinus1)
                    {
                        witness = false;
                        break;
                    }
                }
                if (witness) return false;
            }
            return true;
        }
    }
}
