using System;

namespace Mono.Math.Prime.Generator {
	/// <summary>
	/// Base class for all sequential search based prime generation algorithms.
	/// Default implementation also attempts quick discovery of composite numbers
	/// using trial division based on small primes up to TrialDivisionBounds.
	/// </summary>
	internal class SequentialSearchPrimeGeneratorBase : PrimeGeneratorBase {
		public SequentialSearchPrimeGeneratorBase() : base() {}

		// random odd starting point for the search
		protected virtual BigInteger GenerateSearchBase(int bits, object Context) {
			BigInteger bi = BigInteger.genRandom(bits);
			// Setting bit 0 makes the start odd, so steps of 2 visit only odd candidates.
			bi.setBit(0);
			return bi;
		}

		public override BigInteger GenerateNewPrime(int bits) {
			return GenerateNewPrime(bits, null);
		}

		public virtual BigInteger GenerateNewPrime(int bits, object Context) {
			// 0) First generate a uniform random odd BigInteger
			BigInteger bi = GenerateSearchBase(bits, Context);

			// 1) Second calculate a smaller base for our BigInteger
			//    This will significantly speed up the sequental search loop
			uint smallBase = bi % (3*5*7*11*13*17*19*23*29u);

			int triDivBounds = this.TrialDivisionBounds;
			uint [] primes = BigInteger.smallPrimes;

			while (true) {
				// 2) Sequential search through the base, eliminating all
				// primes below TrialDivisionBounds
				bool composite = smallBase % 3 == 0
					|| smallBase % 5 == 0
					|| smallBase % 7 == 0
					|| smallBase % 11 == 0
					|| smallBase % 13 == 0
					|| smallBase % 17 == 0
					|| smallBase % 19 == 0
					|| smallBase % 23 == 0
					|| smallBase % 29 == 0;

				if (!composite) {
					// This is a BigInteger trial division that stops at the first prime above
					// triDivBounds.
					for (int i = 9; (i < primes.Length) && (primes[i] <= triDivBounds); i++) {
						if (bi % primes[i] == 0) {
							composite = true;
							break;
						}
					}
				}

				// 3) Check additional conditions, then perform the statistical test
				if (!composite && IsPrimeAcceptable(bi, Context) && PrimalityTest(bi, Confidence)) {
					return bi;
				}

				// 4) Search for primes in increments of 2.
				smallBase += 2;

				// perform subtraction if necesarry
				if (smallBase >= (3*5*7*11*13*17*19*23*29u))
					smallBase -= (3*5*7*11*13*17*19*23*29u);

				// Increment a BigInteger by 2
				bi.Incr2();
			}
		}
		
		/// <summary>
		/// Called to test if current prime is acceptable for further testing (Rabin/Lucas/ ...)
		/// Context is passed directly from GenerateNewPrime(bits, Context)
		/// </summary>
		protected virtual bool IsPrimeAcceptable(BigInteger bi, object Context) {
			// The default accepts every candidate; override this to add conditions before the
			// statistical test runs.
			return true;
		}
	}
}
