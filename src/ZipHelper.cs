/*
 * Zips a directory tree into one archive and extracts archives as a Unity coroutine, using
 * SharpZipLib streams. Packing finishes within one call. Unpacking yields after each written file,
 * so a caller driving it with StartCoroutine spreads the work over frames. Both invoke OnComplete
 * only when they run to the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

public sealed class ZipHelper
{
	public System.Action OnComplete;
	
    /// <summary>
    /// Returns false when either path is empty or the source directory is missing. The archive path
    /// is destPath + fileName with no separator added, so destPath needs a trailing one.
    /// </summary>
    public bool ZipFile(string srcDic, string destPath, string fileName, string err)
    {
        if (string.IsNullOrEmpty(srcDic) || string.IsNullOrEmpty(destPath))
        {
            Debug.Log("Zip direction is null");
            return false;
        }

        if (!Directory.Exists(srcDic))
        {
            Debug.Log("Zip directory is't exist!");
            return false;
        }
        if (!System.IO.Directory.Exists(destPath))
        {
            Directory.CreateDirectory(destPath);
        }
		
        string[] files=Directory.GetFiles(srcDic, "*", SearchOption.AllDirectories);
		
		var list = new List<string>();
		// Unity .meta files are left out of the archive.
		foreach(var _f in files){
			var _e = Path.GetExtension(_f);
			if(_e.Equals(".meta")) continue;
			list.Add(_f);
		}
		files = list.ToArray();
		
		
        using (ZipOutputStream s = new ZipOutputStream(File.Create(destPath + fileName)))
        {
            foreach (string file in files)
            {
                // Entry names are file paths with every occurrence of srcDic removed. For example,
                // srcDic "Assets/Data" and file "Assets/Data/x/y.txt" give "/x/y.txt".
                string filePath = file.Replace(srcDic, string.Empty);
                Debug.Log(filePath);
                ZipEntry entry = new ZipEntry(filePath);
                entry.DateTime = DateTime.Now;
                s.PutNextEntry(entry);
                using (FileStream fs = File.Open(file, FileMode.Open))
                {
                    int count = 0;
                    byte[] buffer = new byte[1024];
                    do
                    {
                        count = fs.Read(buffer, 0, buffer.Length);
                        s.Write(buffer, 0, count);
                    } while (count > 0);
                }
            }
            s.Finish();
            s.Close();
        }

        if (OnComplete != null)
        {
            OnComplete();		
        }
        return true;
    }
	
    
    /// <summary>
    /// Extracts each entry under destPath and, when files is non-null, appends each written path to
    /// it. Empty or missing inputs end the coroutine at once without calling OnComplete.
    /// </summary>
    public IEnumerator UnZip(List<string> files, string srcZipPath, string destPath, string err)
    {
        if (string.IsNullOrEmpty(srcZipPath) || string.IsNullOrEmpty(destPath))
        {
            yield break;
        }

        if (!File.Exists(srcZipPath))
        {
            yield break;
        }

        string rootPath = Path.GetFullPath(destPath);

        using (ZipInputStream zis = new ZipInputStream(File.OpenRead(srcZipPath)))
        {
            ZipEntry entry = null;
            while ((entry = zis.GetNextEntry()) != null)
            {
                string filePath = destPath + entry.Name;
                // Entries that resolve outside destPath are logged and skipped. For example, with
                // destPath "/data/out/", "../x.txt" resolves to "/data/x.txt" and is dropped.
                if (!Path.GetFullPath(filePath).StartsWith(rootPath, StringComparison.Ordinal))
                {
                    Debug.Log("Zip entry outside destination: " + entry.Name);
                    continue;
                }
                string directPath = Path.GetDirectoryName(filePath);
                if (!Directory.Exists(directPath))
                {
                    Directory.CreateDirectory(directPath);
                }

                // For an entry without an extension, only its directory is created; nothing is
                // written or yielded.
                if (!Path.HasExtension(filePath))
                {
                }
                else
                {
                    if (files != null)
                    {
                        files.Add(filePath);
                    }

                    using (FileStream fs = new FileStream(filePath, FileMode.Create))
                    {
                        int count = 0;
                        byte[] buffer = new byte[1024];

                        while ((count = zis.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            fs.Write(buffer, 0, count);
                        }
                    }
                    // One yield per written file lets a frame pass between files.
                    yield return null;
                }
            }
        }

        if (OnComplete != null)
            OnComplete();
    }

    /// <summary>
    /// Runs the same extraction without collecting the written paths.
    /// </summary>
    public IEnumerator UnZip(string srcZipPath, string destPath, string err)
    {
        return UnZip(null, srcZipPath, destPath, err);
    }
}
