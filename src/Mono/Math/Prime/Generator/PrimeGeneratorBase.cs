/*
 * An abstract base for prime generators, whose subclasses implement GenerateNewPrime. The defaults
 * are medium confidence, the small-prime SPP test and a trial-division bound of 4000.
 * PostTrialDivisionTests applies the test delegate with Confidence.
 */
using System;

namespace Mono.Math.Prime.Generator {
	/// <summary>
	/// Base class for all prime generation algorithms.
	/// </summary>
	internal abstract class PrimeGeneratorBase {
		protected PrimeGeneratorBase() {}

		public abstract BigInteger GenerateNewPrime(int bits);

		public virtual ConfidenceFactor Confidence
		{
			get { return ConfidenceFactor.Medium; }
		}

		public virtual PrimalityTest PrimalityTest
		{
			get { return new PrimalityTest(PrimalityTests.SmallPrimeSppTest); }
		}

		public virtual int TrialDivisionBounds
		{
			get { return 4*1000; }
		}

		protected bool PostTrialDivisionTests(BigInteger bi)
		{
			return PrimalityTest(bi, Confidence);
		}
	}
}
