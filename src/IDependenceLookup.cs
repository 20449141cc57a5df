using System.Collections.Generic;

/// <summary>
/// Answers which bundles a bundle depends on, deepest first, once its config is ready.
/// </summary>
public interface IDependenceLookup
{
    bool isReady { get; }

    List<BundleLocation> GetDependenciesDepthFirst(BundleLocation location);
}
