using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine for each test: an empty scene, time at zero, a new game folder.</summary>
public abstract class TestScene : IDisposable
{
    protected readonly string Root;

    protected TestScene()
    {
        FrameLoop.Reset();
        Root = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Root);
        FrameLoop.Root = Root;
    }

    public void Dispose()
    {
        FrameLoop.Reset();
        try { Directory.Delete(Root, true); } catch (IOException) { }
    }
}
