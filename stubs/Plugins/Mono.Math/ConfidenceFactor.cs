// Stand-in for Mono.Math.Prime.ConfidenceFactor (Mono.Security): how sure a primality test must be.
namespace Mono.Math.Prime
{
    public enum ConfidenceFactor
    {
        Medium = 2
    }
}
