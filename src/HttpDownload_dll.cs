using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using UnityEngine;


//C#-based downloading

/// <summary>
/// Class HttpDownload. Download file from HTTP, with resume-broken-download supporting.
/// </summary>
public class HttpDownload : IBarValue
{
	/// <summary>
	/// Bytes written to the target file so far; with totalDownloadSize it feeds the IBarValue
	/// progress.
	/// </summary>
	private int downloadedSize = 0;
	private int totalDownloadSize = 0;
	private readonly int COPY_BUFFER_SIZE = 4096;
	/// <summary>
	/// Size of each ranged request in bytes; a response shorter than this ends the resume loop.
	/// </summary>
	private int _resumeDownloadStepSize = 50000;//Byte
	
	public int ResumeDownloadStepSize
	{
		set{ _resumeDownloadStepSize = value; }
		get{ return _resumeDownloadStepSize; }
	}
	
	/// <summary>
	/// Gets the response. This should be used when you think this HTTP resource url should return a string like content. Not a big file.
	/// </summary>
	/// <returns>The response.</returns>
	/// <param name="URL">HTTP URL.</param>
	public string GetResponse(string URL)
	{
		WebRequest request = WebRequest.Create(URL);
		using(WebResponse response = request.GetResponse())
		using(StreamReader sr = new StreamReader(response.GetResponseStream()))
		{
			return sr.ReadToEnd();
		}
	}

	/// <summary>
	/// Download from HTTP url without resume-broken-download supporting. This is a direct download. if broken, just start again.
	/// </summary>
	/// <returns><c>true</c>, if download was successed, <c>false</c> otherwise.</returns>
	/// <param name="URL">Request URL.</param>
	/// <param name="savingPath">Saving path after download succeed.</param>
	public bool DirectDownload(string URL, string savingPath)
	{
		// Progress is 0 of 1 until the whole body is copied, since no length is known here.
		downloadedSize = 0;
		totalDownloadSize = 1;
		buildDirectory(savingPath);
		WebResponse response = null;
		FileStream fs = null;
		
		try{
				WebRequest request = WebRequest.Create(URL);
				response = request.GetResponse();
				
				fs = new FileStream(savingPath, FileMode.Create);

				readBinaryContent(response.GetResponseStream(), fs);

				downloadedSize = totalDownloadSize;
				return true;
		}catch(System.Exception e)//network lost?404?
		{
			UnityEngine.Debug.Log(e.Message);
			// Rethrown after logging, so failures surface as exceptions and false is never
			// returned.
			throw e;
		}
		finally
		{
			if(response!=null)response.Close();
			if(fs!=null)fs.Close();
		}
	}
	
	
	/// <summary>
	/// Downloads the HTTP source to a file.
	/// </summary>
	/// <returns><c>true</c>, if everything was succeed.</returns>
	/// <param name="URL">HTTP URL.</param>
	/// <param name="savingPath">Saving path.</param>
	public bool ResumeSupportDownload(string URL, string savingPath)
	{
		downloadedSize = 0;
		buildDirectory(savingPath);

		FileStream fs = null;
		try
		{
			Uri requestUri = new Uri(URL);
			
			// Returns -1 when the HEAD reply has no parseable Content-Length; that falls back to a
			// full direct download.
			totalDownloadSize = useHEADGetDownloadFileLength(requestUri);
			if(totalDownloadSize==-1)
			{
				return DirectDownload(URL, savingPath);
			}

			//when tail file exists, get offset from end of temp file		
			if(File.Exists(savingPath))
			{
				FileInfo fi = new FileInfo(savingPath);
				if(fi.Length>=System.Int32.MaxValue)
					throw new FileLagerThanINT32MaxValueException("Exist file is too large to resume download. File: "+savingPath);//Too large, not supported for now.
				downloadedSize = (int)fi.Length;

				// A file already as long as the reported size counts as complete, and no request
				// is made.
				if(downloadedSize>=totalDownloadSize)//finish
					return true;

				
				fs = new FileStream(savingPath, FileMode.Append);
			}else{//when not exists, create
				fs = new FileStream(savingPath, FileMode.Create);
			}
			
			int readBytesLength = 0;
			do{
				// The range end must stay below int.MaxValue because offsets are kept as int.
				if(downloadedSize+ResumeDownloadStepSize>=int.MaxValue)//Too large, not supported for now.
					throw new FileLagerThanINT32MaxValueException("Downloading file is too large. downloading from "+URL);
				
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestUri);
				request.Timeout = 15000;//15 seconds for unity. 
				// The range is inclusive: at offset 0 with step 50000 it asks for bytes 0 to
				// 49999.
				request.AddRange(downloadedSize, downloadedSize+ResumeDownloadStepSize-1);
				
				using(HttpWebResponse response = (HttpWebResponse)request.GetResponse()){
					if(response.StatusCode!=HttpStatusCode.PartialContent)//range ignored, full body returned
					{
						fs.Close();
						fs = new FileStream(savingPath, FileMode.Create);
						readBinaryContent(response.GetResponseStream(), fs);
						downloadedSize = totalDownloadSize;
						return true;
					}
					// The offset moves by the reported Content-Length, not by the bytes actually
					// copied.
					readBytesLength = (int)response.ContentLength;
					readBinaryContent(response.GetResponseStream(), fs);
					
					downloadedSize = downloadedSize+readBytesLength;
				}
				
				
			}while(readBytesLength==ResumeDownloadStepSize);//Not finish
			
			
			
			return true;
		}catch(System.Exception e)
		{
			Debug.LogError(e.GetType());//System.Net.WebException ;
			Debug.LogError(e.Message);//The request timed out //The underlying connection was closed: Could not establish trust relationship for the SSL/TLS secure channel.
			throw e;
		}finally{
			if(fs!=null)fs.Close();
		}
		
	}
	
	private bool isResponseContentText(WebResponse response){
		string contentType = response.Headers["Content-Type"].ToLower().Trim();
		return contentType.StartsWith("text");
	}
	
	private bool checkURLContentIsText(string URL){
		WebResponse response = null;
		try{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
				// A negative range asks for the last 50 bytes only, enough to read the
				// Content-Type header.
				request.AddRange(-50);
				response = request.GetResponse();
				return isResponseContentText(response);
		}finally{
			if(response!=null)
				response.Close();
		}
	}
	
	private void readBinaryContent(Stream input, Stream output){
		byte[] buffer = new byte[COPY_BUFFER_SIZE];
		int count = 0;
		
		while((count = input.Read(buffer, 0, COPY_BUFFER_SIZE))>0)
		{
			output.Write(buffer, 0, count);
		}

	}
	
	private void readTextContent(Stream input, Stream output){
		StreamReader sr = null;
		StreamWriter sw = null;
		try{
			sr = new StreamReader(input, System.Text.Encoding.UTF8);
			sw = new StreamWriter(output, System.Text.Encoding.UTF8);
			
			string line = null;
			while((line=sr.ReadLine())!=null){
				sw.WriteLine(line);
			}
		}
		finally{
			if(sr!=null)sr.Close();
			if(sw!=null)sw.Close();
		}
	}
	
	private void buildDirectory(string fullPath){
		System.IO.Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
	}

	private int useHEADGetDownloadFileLength(Uri requestUri){
		try{
				WebRequest request = WebRequest.Create(requestUri);
				request.Method = "HEAD";
				using(WebResponse response = request.GetResponse()){
					int contentLength = 0;
					bool status=int.TryParse(response.Headers.Get("Content-Length"), out contentLength);
					
					if(status)return contentLength;
					return -1;//not all http server support HEAD method.
				}
			
		}catch(System.Exception e)//if Network unreached
		{
			Debug.LogError(e.Message);
			throw e;
		}
		
	}

	#region IBarValue Member
	
	public float current()
	{
		return downloadedSize;
	}
	
	public float max()
	{
		return totalDownloadSize;
	}
	
	public float percentage()
	{
		// Guards the division while the total is still 0.
		return Mathf.Approximately(max(), 0f)?0:current()/max();
	}
	
	#endregion
	
}

/// <summary>
/// File lager than INT32 max value exception.
/// </summary>
public class FileLagerThanINT32MaxValueException : System.Exception
{
    public FileLagerThanINT32MaxValueException()
        : base()
    {
    }

    public FileLagerThanINT32MaxValueException(string message)
        : base(message)
    {
    }

    public FileLagerThanINT32MaxValueException(string message, System.Exception inner)
        : base(message, inner)
    {
    }
}
