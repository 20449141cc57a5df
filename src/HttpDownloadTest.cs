/*
 * A test harness that draws four stacked buttons, each running one download into the project data
 * folder and logging the result. Two buttons fetch the whole body in one request and two fetch it
 * in byte ranges so a partial file can be continued. Each click builds a fresh downloader, and the
 * call runs synchronously inside OnGUI, so that frame waits until it returns.
 */
using UnityEngine;

public class HttpDownloadTest : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnGUI()
	{
		// Slot index for every button after the first: y = 10 + 160 * counter gives 170, 330 and
		// 490.
		int counter = 1;
		if(GUI.Button(new Rect(10, 10, 150,100), "Direct download\nSmall file"))
		{
			HttpDownload downloadClient = new HttpDownload();
			if(downloadClient.DirectDownload("http://www.httprecipes.com", Application.dataPath + "/Download-direct-small.html"))
			{
				Debug.Log("Success");
			}else
			{
				Debug.Log("Fail");
			}
		}
		
		if(GUI.Button(new Rect(10, 10+160*counter++, 150,100), "Direct download\nBig file"))
		{
			HttpDownload downloadClient = new HttpDownload();
			if(downloadClient.DirectDownload("http://203.0.113.30/game/app/sample_big_package.apk", Application.dataPath + "/Download-direct-big.apk"))
			{
				Debug.Log("Success");
			}else
			{
				Debug.Log("Fail");
			}
		}

		
		
		if(GUI.Button(new Rect(10, 10+160*counter++, 150,100), "Resume download\nSmall file"))
		{
			HttpDownload downloadClient = new HttpDownload();
			// A 500-byte step forces several range requests even for a small page.
			downloadClient.ResumeDownloadStepSize = 500;
			if(downloadClient.ResumeSupportDownload("http://www.httprecipes.com", Application.dataPath + "/Download-resume-small.html"))
			{
				Debug.Log("Success");
			}else
			{
				Debug.Log("Fail");
			}
		}
		
		if(GUI.Button(new Rect(10, 10+160*counter++, 150,100), "Resume download\nBig file"))
		{
			HttpDownload downloadClient = new HttpDownload();
			downloadClient.ResumeDownloadStepSize = 50000;
			if(downloadClient.ResumeSupportDownload("http://203.0.113.30/game/app/sample_big_package.apk", Application.dataPath + "/Download-resume-big.apk"))
			{
				Debug.Log("Success");
			}else
			{
				Debug.Log("Fail");
			}
		}
		
	}
	
	
}
