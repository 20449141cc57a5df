/*
 * Queries the update server with a level and a version number, then reads the JSON reply by token
 * position. When the first value is 0, it stores one download URL in the shared
 * UpdateModelDataExchange list and passes the following integer to the version callback. DoFlow
 * repeats both steps until they complete without an exception.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class GetUpdateListFlow : AFlower
{
	const string ip = "203.0.113.10";
	const string port = "8080" ;

	public delegate void VersionUpdateDelegate( int newVersion ) ;

	int levelNum ;
	int versionNum ;
	
	string versionConfig ;
	
	VersionUpdateDelegate updateVersionHandler ;

	public GetUpdateListFlow( int levelNumber , int versionNumber ,  VersionUpdateDelegate updateVersionHandler)
	{
		levelNum = levelNumber ;
		versionNum = versionNumber ;
		this.updateVersionHandler = updateVersionHandler ;
	}

	public override IEnumerator DoFlow()
	{	
		bool done = false;
		
		DebugWrapper.Log("GetUpdateListFlow Start");

		// Any exception from the request or the parsing restarts both steps on the next frame, and
		// the loop has no attempt limit.
		do{
			try{
				downloadUpdateConfig();
				extractDownloadURLs();
				done=true;
			}catch(System.Exception){
				Debug.LogWarning("GetUpdateListFlow fail, retry.");
			}	
			if(!done) yield return null;
		}while(!done);


		yield return 0 ;
	}

	private void downloadUpdateConfig() {
		string queryUrl = string.Format("http://{0}:{1}/DynamicUpdate/checkForUpdate?level={2}&version={3}", ip,port,levelNum,versionNum);
		HttpDownload downloadClient = new HttpDownload();
		versionConfig = downloadClient.GetResponse(queryUrl);
		
		DebugWrapper.RedLog( versionConfig );
	}

	private void extractDownloadURLs()
	{
		// Cleared first so that a retry or a non-zero status leaves no stale URLs.
		UpdateModelDataExchange.updateFileDownloadURLs.Clear();

		JsonReader reader = new JsonReader( versionConfig );
		reader.Read();
		reader.Read() ;
		reader.Read();

		if( (int)reader.Value == 0 ){
			reader.Read();
			reader.Read();
			UpdateModelDataExchange.updateFileDownloadURLs.Add( (string)reader.Value ) ;

			Debug.Log ( "To download: "+(string)reader.Value );

			if( updateVersionHandler != null ){
				reader.Read();
				reader.Read();
				updateVersionHandler( (int)reader.Value ) ;
			}
		}
	}
}
