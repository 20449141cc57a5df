/*
 * Checks the resource-update path: when HotfixUpdateBehaviour.CheckUpdate settles on eNewest, and
 * how the UpdateFlowCtrl flows fetch an update answer, download and unzip its package into a
 * device folder and store the new version. It also checks how HttpDownload resumes a partial file
 * with ranged GETs. DevicePaths returns one test folder for write, read and persistent paths, and
 * GiveDevicePaths puts it into a flow's private _path field by reflection. The loopback server
 * answers the update check and the package or file requests, and its recorded Range and Method
 * values show how a download proceeded.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Resource update: the update check, the update flows, downloads and the file check.</summary>
public class BootUpdateTests : BootServerScene
{
    // The storage folders a device reports (PathProvider asks Android for them through JNI).
    class DevicePaths : PathProvider
    {
        readonly string dir;
        public DevicePaths(string dir) { this.dir = dir; }
        public override string[] WriteAccessPaths() { return new[] { dir }; }
        /// <summary>
        /// Reading also falls back to streamingAssetsPath after the device folder.
        /// </summary>
        public override string[] ReadAccessPaths() { return new[] { dir, Application.streamingAssetsPath }; }
        public override string PersistentPath() { return dir; }
    }

    /// <summary>
    /// Each flow holds its own _path, so each flow that touches the disk gets the provider
    /// separately.
    /// </summary>
    static void GiveDevicePaths(object flow, PathProvider paths)
    {
        flow.GetType().GetField("_path", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(flow, paths);
    }

    [Fact]
    public void CheckUpdateWaitsForMonoContextUnlessLoginTypeSkipsTheCheck()
    {
        HotfixUpdateBehaviour hotfix = new GameObject("PersistentObject").AddComponent<HotfixUpdateBehaviour>();
        UISkipScript.LoginType = 1;
        // With LoginType 1, CheckUpdate reaches eNewest at once, with no frames run and no
        // MonoContext.
        hotfix.CheckUpdate();
        Assert.Equal(HotfixUpdateBehaviour.UpdateState.eNewest, hotfix.NeedToBeUpdate);

        FrameLoop.Reset();
        FrameLoop.Root = Root;
        hotfix = new GameObject("PersistentObject").AddComponent<HotfixUpdateBehaviour>();
        UISkipScript.LoginType = 4;
        // With LoginType 4 the state stays eUnknow through three frames, then turns eNewest two
        // frames after a MonoContext joins the same object.
        hotfix.CheckUpdate();
        FrameLoop.Run(3);
        Assert.Equal(HotfixUpdateBehaviour.UpdateState.eUnknow, hotfix.NeedToBeUpdate);
        hotfix.gameObject.AddComponent<MonoContext>();
        FrameLoop.Run(2);
        Assert.Equal(HotfixUpdateBehaviour.UpdateState.eNewest, hotfix.NeedToBeUpdate);
    }

    [Fact]
    public void UpdateFlowsFetchListDownloadUnzipLogFilesAndStoreVersion()
    {
        string device = Path.Combine(Root, "Device");
        byte[] package = BootServer.Zip("tables/cars.txt", "car table");
        // The check for level 1, version 1 returns a package address and version 7; that address
        // is served the zip, and every other target gets 404.
        Serve(target =>
            target.Contains("/DynamicUpdate/checkForUpdate?level=1&version=1")
                ? Text("{\"code\":0,\"url\":\"http://203.0.113.10:8080/res/pkg1.zip\",\"version\":7}")
                : target.EndsWith("/res/pkg1.zip") ? package : null);
        // With no stored version the check asks for version=1, which is the only check the server
        // answers; the static URL and path lists start empty.
        PlayerPrefs.DeleteKey("DynamicVersion");
        UpdateModelDataExchange.updateFileDownloadURLs.Clear();
        UpdateModelDataExchange.downloadFilePaths.Clear();

        UpdateFlowCtrl update = new UpdateFlowCtrl();
        DevicePaths paths = new DevicePaths(device);
        GiveDevicePaths(update.CheckFull, paths);
        // The flows are private and looked up by name; Download and UnZip write files and need the
        // paths.
        var flows = (Dictionary<string, IFlow>)typeof(UpdateFlowCtrl).GetField("flows", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(update);
        GiveDevicePaths(flows["Download"], paths);
        GiveDevicePaths(flows["UnZip"], paths);
        update.StartFlow();

        // Gives the flows up to 300 frames to report a percentage of 1.
        Assert.True(FrameLoop.RunUntil(() => update.percentage() >= 1f, 300), "flows did not finish");
        string unzipped = Path.Combine(device, "tables", "cars.txt");
        Assert.Equal("car table", File.ReadAllText(unzipped));
        // After unzipping, the package file is removed, filelog.txt lists the entry, version 7 is
        // stored and the URL list is drained.
        Assert.False(File.Exists(Path.Combine(device, "pkg1.zip")), "package left after unzip");
        Assert.Contains("cars.txt", File.ReadAllText(Path.Combine(device, "filelog.txt")));
        Assert.Equal(7, PlayerPrefs.GetInt("DynamicVersion", 0));
        Assert.Empty(UpdateModelDataExchange.updateFileDownloadURLs);
    }

    [Fact]
    public void HttpDownloadResumesPartialFileInRangedSteps()
    {
        // 27 bytes of content, of which the first 5 are already on disk.
        byte[] content = Text("0123456789abcdefghijklmnopq");
        Serve(target => target.EndsWith("/res/big.bin") ? content : null);
        string saving = Path.Combine(Root, "dl", "big.bin");
        Directory.CreateDirectory(Path.GetDirectoryName(saving));
        File.WriteAllBytes(saving, content.Take(5).ToArray());

        // With a step of 10, resuming from byte 5 asks for bytes=5-14, 15-24 and 25-34; the server
        // clamps the last range to 25-26/27, so two bytes complete the file.
        HttpDownload download = new HttpDownload { ResumeDownloadStepSize = 10 };
        Assert.True(download.ResumeSupportDownload("http://203.0.113.10:8080/res/big.bin", saving));
        Assert.Equal(content, File.ReadAllBytes(saving));
        // Filtering to GET leaves out the HEAD requests, which carry no Range.
        Assert.Equal(new[] { "bytes=5-14", "bytes=15-24", "bytes=25-34" }, server.Requests.Where(r => r.Method == "GET").Select(r => r.Range));
        Assert.Equal(1f, download.percentage());

        // a file as long as the server's is complete: no GET is made
        int before = server.Requests.Count;
        Assert.True(download.ResumeSupportDownload("http://203.0.113.10:8080/res/big.bin", saving));
        Assert.Equal(new[] { "HEAD" }, server.Requests.Skip(before).Select(r => r.Method));
    }
}
