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

    /// <summary>Puts the shipped data (data/, copied beside the host as GameHome) into this test's game folder.</summary>
    protected void UseShippedData()
    {
        string shipped = Path.Combine(AppContext.BaseDirectory, "GameHome");
        foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(Root, Path.GetRelativePath(shipped, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target, true);
        }
    }

    public void Dispose()
    {
        FrameLoop.Reset();
        try { Directory.Delete(Root, true); } catch (IOException) { }
    }
}
