using UnityEngine;

public class NpcChangeSkin : MonoBehaviour {
    public MeshRenderer[] meshRenderer;
    public Material[] materials;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	}

    public void ChangeSkin()
    {
        // Picks one material for all renderers. An empty materials array throws.
        int index = Random.Range(0, materials.Length);
        for (int i = 0; i < meshRenderer.Length; i++)
        {
            meshRenderer[i].material = materials[index];
        }
    } 
}
