/*
 * Extracts every package listed in UpdateModelDataExchange.downloadFilePaths into the first
 * writable path. It records each extracted file in the shared CheckFileFullFlow cache, writes that
 * log, then deletes the packages. Deletion follows extraction inside DoFlow, so packages are
 * removed only after every UnZip coroutine has finished.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip ;

public class UnzipFlow : AFlower
{
	PathProvider _path ;
	CheckFileFullFlow mflowCtrl ;

	public UnzipFlow( CheckFileFullFlow flowCtrl )
	{
		this.mflowCtrl = flowCtrl;
	}

	public UnzipFlow( CheckFileFullFlow flowCtrl , PathProvider pp ) : this(flowCtrl)
	{
		path = pp ;
	}

	/// <summary>
	/// Created lazily, so the one-argument constructor falls back to a default PathProvider.
	/// </summary>
	private PathProvider path {
		get {
			if( _path == null )
			{
				_path = new PathProvider ();
			}
			return this._path;
		}
		set {
			_path = value;
		}
	}

	public override IEnumerator DoFlow()
	{
		Debug.Log ( "<<UnzipFlow , DoFlow>>  ----Begin" ) ;

		yield return unzipDownloadFiles () ;

		deleteDownloadFiles () ;

		Debug.Log ( "<<UnzipFlow , DoFlow>>  ----End----" ) ;
	}
	
	IEnumerator unzipDownloadFiles()
	{
		ZipHelper zipHelper = new ZipHelper();
		string storagePath = path.WriteAccessPaths()[0] ;

		storagePath += "/" ;

		List<string> files = new List<string>() ;
		
		//UpdateModelDataExchange.downloadFilePaths存储了下载下来的更新版本的资源包的保存路径
		foreach(string downloadFile in UpdateModelDataExchange.downloadFilePaths)
		{
			// UnZip appends the extracted paths to files, which saveFilesLog reads once all
			// packages are done.
			yield return zipHelper.UnZip(files , downloadFile , storagePath , string.Empty);
		}

		saveFilesLog( files ) ;
	}

	void saveFilesLog( List<string> files )
	{
		foreach( string file in files)
		{
			FileInfoCacheBean fib = new FileInfoCacheBean();
			fib.PathAndName = file;

			mflowCtrl.AddCach( fib ) ;
		}
		mflowCtrl.WriteLog();
	}

	void deleteDownloadFiles()
	{
		//删除已经解压缩的本地资源下载包
		foreach(string downloadFile in UpdateModelDataExchange.downloadFilePaths)
		{
			if( File.Exists(downloadFile) )
			{
				File.Delete(downloadFile);		
			}
		}
	}

	bool estimateStoreSize( string zipFile )
	{
		long safeCapacity = 1024L ;		// MB
		
		ZipFile z = new ZipFile(zipFile) ;
		
		int count = (int)z.Count ;
		
		long totalSize = 0 ;
		for(int i = 0 ; i < count ; i ++ )
		{
			ZipEntry entry = z[i];
			// Each entry is truncated to whole KB before summing, so a 500-byte entry adds 0; the
			// KB total is then divided by 1024 and compared with 1024 MB.
			totalSize += entry.Size / 1024L ;		// KB
		}
		
		if( totalSize / 1024L > safeCapacity )			
		{
			return false;
		}
	
		return true;
	}
	
}
