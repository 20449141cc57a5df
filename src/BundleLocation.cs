/*
 * Turns a relative bundle path into the full path or URL used to load it. The private constructor
 * joins the relative path to each root from PathProvider.ReadAccessPaths, picks the first one that
 * exists as a local file, and otherwise takes the first root that holds a protocol. The public
 * constructor runs it first, with folder and file name joined, and then stores the two parts.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class BundleLocation
{
    public string   fileRelativePath { get; private set; }
    public string   fileName { get; private set; }
    public string   relativePath { get; private set; }
    public string   fullPath { get; private set; }
    public string   noFormatFullPath { get; private set; }
    

    PathProvider    path;
	private string[] candidateRoots;

	private BundleLocation(string relativePath)
    {
        path = new PathProvider();
		candidateRoots = path.ReadAccessPaths ();
        this.relativePath = relativePath;
        initializeFullPath();
    }

	public BundleLocation(string fileRelativePath, string fileName)
        :this(fileRelativePath + fileName)
    {
        this.fileRelativePath = fileRelativePath;
        this.fileName = fileName;
    }

    

    private void initializeFullPath()
    {
		string[] pathUnions = new string[candidateRoots.Length];
		for(int i = 0; i < candidateRoots.Length; i++)
		{
			// Example: root "C:/My Data" and relativePath "GGGG/GameObject.assetbund" give "C:/My
			// Data/GGGG/GameObject.assetbund".
			pathUnions [i] = candidateRoots[i] + "/" + relativePath;
		}

		string searchResultFile = selectExistFilePath (pathUnions);
	

        // Spaces become %20 in URL paths; noFormatFullPath without a protocol keeps plain
        // spaces.
        string encodedResultFile = searchResultFile.Replace(" ", "%20");
        if (isStringWithProtocol(encodedResultFile))
        {
            fullPath = encodedResultFile;
            noFormatFullPath = encodedResultFile;
        }
        else
        {
            fullPath = "file://" + encodedResultFile;
            noFormatFullPath = searchResultFile;
        }
    }

    string selectExistFilePath(string[] paths)
    {
        List<string> protocolCandidates = new List<string>();
        foreach (string path in paths)
        {
            // Protocol paths cannot be checked with File.Exists, so they only serve as a fallback
            // after every local path has been tried.
            if (isStringWithProtocol(path))
            {
                protocolCandidates.Add(path);
            }
            else if (File.Exists(path))
            {
                return path;
            }
        }

        if(protocolCandidates.Count > 0)
        {
            return protocolCandidates[0];
        }

        return string.Empty;
    }


    bool isStringWithProtocol(string str)
    {
        string protocolSplit = "://";
        // Any string containing "://", anywhere in it, counts as having a protocol.
        return !(str.IndexOf(protocolSplit) == -1);
    }
}
