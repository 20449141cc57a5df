// Stand-in for Mono.Math.Prime.PrimalityTest (Mono.Security): a probable-prime test.
namespace Mono.Math.Prime
{
    public delegate bool PrimalityTest(BigInteger bi, ConfidenceFactor confidence);
}
