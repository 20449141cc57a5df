/*
 * Fades the screen in from black using a full-screen GUITexture. Fade shows the texture at black
 * and tweens fadeColor to clear over fadeTime seconds. Update copies fadeColor to the texture
 * while fading, and fadeEnd hides it.
 */
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// フェードインさせる場合はCameraFadeIn、FadeInOutを使ってください
/// </summary>
public class CameraFadeIn : MonoBehaviour {

	private bool fading;
	public float fadeTime = 1.0f;

	[HideInInspector]
	public Color fadeColor = Color.clear;

	// Use this for initialization
	void Start () {
		transform.position = Vector3.zero;
		transform.localScale = Vector3.zero;

		guiTexture.pixelInset = new Rect (0f, 0f, Screen.width, Screen.height);
        guiTexture.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (this.fading) guiTexture.color = this.fadeColor;
	}

	/// <summary>
	/// Fadeを開始させます
	/// </summary>
	public void Fade() {
		this.fading = true;
        this.guiTexture.enabled = true;
       	this.guiTexture.color = fadeColor = Color.black;
        // HOTween finds fadeColor by its name string, so renaming that field would stop the tween
        // from animating it.
        HOTween.To(this, this.fadeTime, new TweenParms().Prop("fadeColor", Color.clear).OnComplete(this.fadeEnd));
	}

    void fadeEnd() {
        this.fading = false;
        this.guiTexture.enabled = false;
    }	
}
