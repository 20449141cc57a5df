using UnityEngine;

/// <summary>
/// Holds a shader reference assigned in the inspector; Start does nothing.
/// </summary>
public class ShaderEditorFixed : MonoBehaviour {
	public Shader FixedShader;
	// Use this for initialization
	void Start () {
	}
}
