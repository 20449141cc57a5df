using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LitJson;

/// <summary>
/// File integrity step: keeps a log of every file the update wrote (UnzipFlow adds them), reads
/// it before the flows run, and in its own step checks that each logged file is still there.
/// Missing files are dropped from the log and the stored dynamic version is cleared, so the next
/// start fetches the resources again.
/// </summary>
public class CheckFileFullFlow : AFlower
{
    const string LOG_FILE = "filelog.txt";

    PathProvider _path;
    List<FileInfoCacheBean> cache = new List<FileInfoCacheBean>();

    public CheckFileFullFlow()
    {
    }

    public CheckFileFullFlow(PathProvider pp)
    {
        _path = pp;
    }

    private PathProvider path
    {
        get
        {
            if (_path == null)
            {
                _path = new PathProvider();
            }
            return _path;
        }
    }

    string logPath
    {
        get { return path.WriteAccessPaths()[0] + "/" + LOG_FILE; }
    }

    public void AddCach(FileInfoCacheBean fib)
    {
        foreach (FileInfoCacheBean item in cache)
        {
            if (item.PathAndName == fib.PathAndName)
            {
                return;
            }
        }
        cache.Add(fib);
    }

    public IEnumerator ReadLog()
    {
        cache.Clear();
        string file = logPath;
        if (File.Exists(file))
        {
            FileInfoCacheBean[] logged = JsonMapper.ToObject<FileInfoCacheBean[]>(File.ReadAllText(file));
            if (logged != null)
            {
                cache.AddRange(logged);
            }
        }
        yield return 0;
    }

    public void WriteLog()
    {
        string file = logPath;
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, JsonMapper.ToJson(cache.ToArray()));
    }

    public override IEnumerator DoFlow()
    {
        Debug.Log("<<CheckFileFullFlow , DoFlow>>  ----Begin");

        int missing = cache.RemoveAll(fib => !File.Exists(fib.PathAndName));
        if (missing > 0)
        {
            Debug.LogWarning("<<CheckFileFullFlow , DoFlow>> missing files: " + missing);
            PlayerPrefs.DeleteKey("DynamicVersion");
            WriteLog();
        }

        Debug.Log("<<CheckFileFullFlow , DoFlow>>  ----End----");
        yield return 0;
    }
}
