/*
 * Spawns effect prefabs on named mount points. Start maps each mount point's GameObject name to
 * the object, and CreateEffect instantiates effect1 or effect2 at the named point and makes it a
 * child there.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoverFingerFeedback : MonoBehaviour {
    public GameObject effect1;
    public GameObject effect2;
    public GameObject[] mountPoint;
    /// <summary>
    /// Keyed by GameObject name. Every mount point name must be unique, because Dictionary.Add
    /// throws on a duplicate key.
    /// </summary>
    private Dictionary<string, GameObject> disctionary;
	// Use this for initialization
	void Start () {
        disctionary = new Dictionary<string, GameObject>();
        for (int i = 0; i < mountPoint.Length; i++)
        {
            disctionary.Add(mountPoint[i].name,mountPoint[i]);
        }
	}
	
	// Update is called once per frame
	void Update () {}

    public void CreateEffect(bool isEffect1, string name)
    {
        // An unknown name creates nothing.
        if (disctionary.ContainsKey(name))
        {
            GameObject ges = null;
            if (isEffect1)
            {
                ges = Instantiate(effect1) as GameObject;
            }
            else
            {
                ges = Instantiate(effect2) as GameObject;
            }
            // Position is copied first, then the parent is set. Assigning transform.parent keeps
            // the world position, so the effect stays on the mount point.
            ges.transform.position = disctionary[name].transform.position;
            ges.transform.parent = disctionary[name].transform;
        }
    }
}
