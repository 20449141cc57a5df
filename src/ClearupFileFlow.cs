using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Removes what the update leaves behind: downloaded packages still on disk (UnzipFlow deletes
/// those it unzipped) and the download lists shared through UpdateModelDataExchange.
/// </summary>
public class ClearupFileFlow : AFlower
{
    public ClearupFileFlow()
    {
    }

    public ClearupFileFlow(PathProvider pp)
    {
    }

    public override IEnumerator DoFlow()
    {
        Debug.Log("<<ClearupFileFlow , DoFlow>>  ----Begin");

        foreach (string downloadFile in UpdateModelDataExchange.downloadFilePaths)
        {
            if (File.Exists(downloadFile))
            {
                File.Delete(downloadFile);
            }
        }
        UpdateModelDataExchange.downloadFilePaths.Clear();
        UpdateModelDataExchange.updateFileDownloadURLs.Clear();

        Debug.Log("<<ClearupFileFlow , DoFlow>>  ----End----");
        yield return 0;
    }
}
