// Stand-in for Mono.Math.BigInteger (Mono.Security): the members Mono's prime generators call,
// with the arithmetic handed on to System.Numerics.BigInteger.
using System.Security.Cryptography;

namespace Mono.Math
{
    public class BigInteger
    {
        private System.Numerics.BigInteger value;

        /// <summary>The primes below 10000, in order, for trial division.</summary>
        public static readonly uint[] smallPrimes = SievePrimes(10000);

        public BigInteger(System.Numerics.BigInteger value)
        {
            this.value = value;
        }

        public System.Numerics.BigInteger Value
        {
            get { return value; }
        }

        /// <summary>A random number of exactly the given bit length (its top bit set).</summary>
        public static BigInteger genRandom(int bits)
        {
            byte[] bytes = new byte[(bits + 7) / 8 + 1];
            RandomNumberGenerator.Fill(bytes);
            bytes[bytes.Length - 1] = 0;
            System.Numerics.BigInteger v = new System.Numerics.BigInteger(bytes);
            v &= (System.Numerics.BigInteger.One << bits) - 1;
            v |= System.Numerics.BigInteger.One << (bits - 1);
            return new BigInteger(v);
        }

        public void setBit(uint bitNum)
        {
            value |= System.Numerics.BigInteger.One << (int)bitNum;
        }

        public void Incr2()
        {
            value += 2;
        }

        public static uint operator %(BigInteger bi, uint ui)
        {
            return (uint)(bi.value % ui);
        }

        private static uint[] SievePrimes(int below)
        {
            bool[] composite = new bool[below];
            System.Collections.Generic.List<uint> primes = new System.Collections.Generic.List<uint>();
            for (int i = 2; i < below; i++)
            {
                if (composite[i]) continue;
                primes.Add((uint)i);
                for (int j = i * i; j < below; j += i) composite[j] = true;
            }
            return primes.ToArray();
        }
    }
}
