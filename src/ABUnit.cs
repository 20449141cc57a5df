/*
 * Downloads one asset bundle by WWW as soon as it is constructed, using the static coroutine
 * runner that ABLoader sets, and loads all of its assets. Callers pair Use with Unuse. When the
 * count falls to zero, a single polling coroutine unloads the bundle once it is ready and the
 * delay since the last Unuse has passed. ready and shouldAbandon report loading and release to
 * ABLoader.
 */
using UnityEngine;
using System.Collections;
using System;

public class ABUnit
{
    public string path { get; private set; }
    public string shortName { get; private set; }
    public bool ready { get; private set; }
    public AssetBundle bundle { get; private set; }
    public UnityEngine.Object mainAsset { get; private set; }
    public UnityEngine.Object[] allAssets { get; private set; }
    public bool shouldAbandon { get; private set; }
    private int userCount;
    public static MonoBehaviour mono = null;

    private float delayUnloadTime;
    private bool triggeredRelease;
    private DateTime lastActivity;

    public ABUnit(string path, string shortName)
    {
        this.path = path;
        this.shortName = shortName;
        userCount = 0;
        ready = false;
        shouldAbandon = false;

        triggeredRelease = false;
        delayUnloadTime = 0;
        lastActivity = DateTime.Now;

        mono.StartCoroutine(prepare(path));
    }

    public void Use() { userCount++; }
    public void Unuse()
    {
        userCount--;
        lastActivity = DateTime.Now;
        // triggeredRelease allows only one polling coroutine per unit; if Use is called again
        // meanwhile, that coroutine waits for the count to reach zero again.
        if (userCount <= 0 && !triggeredRelease)
        {
            triggeredRelease = true;
            mono.StartCoroutine(delayRelease());
        }
    }

    public void SetDelayUnloadTime(float second) { delayUnloadTime = second; }

    private IEnumerator prepare(string path)
    {
        WWW www = new WWW(path);
        yield return www;
        if (!string.IsNullOrEmpty(www.error) || www.assetBundle == null)
        {
            shouldAbandon = true;
            yield break;
        }
        allAssets = www.assetBundle.LoadAll();
        mainAsset = www.assetBundle.mainAsset;
        bundle = www.assetBundle;
        ready = true;
    }

    private void releaseWWW()
    {
        // Unload(false) frees the bundle but keeps the loaded assets, which cachers still
        // reference; shouldAbandon lets ABLoader drop this unit.
        bundle.Unload(false);
        ready = false;
        shouldAbandon = true;
    }

    private IEnumerator delayRelease()
    {
        while (true)
        {
            if (shouldAbandon) { yield break; }
            if (ready && userCount <= 0 && satisfyReleaseTime())
            {
                releaseWWW();
                yield break;
            }
            yield return new WaitForSeconds(1);
        }
    }

    private bool satisfyReleaseTime()
    {
        if (delayUnloadTime <= 0) { return true; }
        // E.g. with a delay of 5 and a check every second, the release happens on the first check
        // more than 5 seconds after the last Unuse.
        return (DateTime.Now - lastActivity).TotalSeconds > delayUnloadTime;
    }
}
