using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Downloads every package GetUpdateListFlow listed (UpdateModelDataExchange.updateFileDownloadURLs)
/// into the first writable path, with resume, and records each saved file in
/// UpdateModelDataExchange.downloadFilePaths for UnzipFlow. Progress covers all packages: finished
/// packages count whole, the running one by its downloaded share; once the step is over it is
/// complete (also when there was nothing to download).
/// </summary>
public class DownloadUpdateFlow : AFlower, IBarValue
{
    PathProvider _path;
    HttpDownload download;
    int finishedCount;
    int totalCount;
    bool finished;

    public DownloadUpdateFlow()
    {
    }

    public DownloadUpdateFlow(PathProvider pp)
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

    public override IEnumerator DoFlow()
    {
        Debug.Log("<<DownloadUpdateFlow , DoFlow>>  ----Begin");

        string storagePath = path.WriteAccessPaths()[0] + "/";
        UpdateModelDataExchange.downloadFilePaths.Clear();
        finished = false;
        finishedCount = 0;
        totalCount = UpdateModelDataExchange.updateFileDownloadURLs.Count;

        foreach (string url in UpdateModelDataExchange.updateFileDownloadURLs)
        {
            string savingPath = storagePath + Path.GetFileName(new System.Uri(url).AbsolutePath);
            download = new HttpDownload();
            download.ResumeSupportDownload(url, savingPath);
            UpdateModelDataExchange.downloadFilePaths.Add(savingPath);
            finishedCount++;
            yield return 0;
        }
        download = null;
        finished = true;

        Debug.Log("<<DownloadUpdateFlow , DoFlow>>  ----End----");
    }

    public float current()
    {
        return finishedCount + (download != null ? download.percentage() : 0f);
    }

    public float max()
    {
        return totalCount;
    }

    public float percentage()
    {
        if (finished)
        {
            return 1f;
        }
        return Mathf.Approximately(max(), 0f) ? 0f : current() / max();
    }
}
