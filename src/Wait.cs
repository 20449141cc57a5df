/*
 * Shows a rotating "wait" sprite that all instances share through a static field. The first
 * instance to start creates it under its parent, hidden, at the highest depth, and begins rotating
 * it. ShowWaitting and HideWaitting only toggle it, so they need that sprite to exist.
 */
using UnityEngine;

public class Wait : MonoBehaviour {

    private static UISprite sprite = null;

    public UIAtlas WAtlas;

    private Vector3 waitSpeed = new Vector3(0, 0, -10);

	// Use this for initialization
	void Start ()
    {
	    LoadWaiting();
	}

    private void LoadWaiting()
    {
        if (sprite == null)
        {
            // Added under the parent so that it sits beside this object.
            sprite = NGUITools.AddChild<UISprite>(gameObject.transform.parent.gameObject);
            sprite.transform.position = Vector3.zero;
            sprite.atlas = WAtlas;
            sprite.spriteName = "wait";
            sprite.depth = int.MaxValue;
            sprite.enabled = false;
            // After one second it rotates 10 degrees every 0.02 seconds, about 500 degrees per
            // second; only the instance that created the sprite schedules this.
            InvokeRepeating("WaitRotate", 1, 0.02f);
        }
    }

	// Update is called once per frame
	void Update () {

	}

    public void ShowWaitting()
    {
        sprite.enabled = true;
    }
    private void WaitRotate()
    {
        sprite.transform.Rotate(waitSpeed);
    }
    public void HideWaitting()
    {
        sprite.enabled = false;
    }

}
