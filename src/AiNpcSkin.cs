/*
 * Swaps the materials on an NPC's renderers for one of four preset material sets. ChangeSkin(int)
 * maps skin 0–3 to skin1–skin4 and keys that set by each material's name plus " (Instance)". The
 * private overload then rebuilds each renderer's material array from those keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class AiNpcSkin : MonoBehaviour {
	public MeshRenderer[] meshRenderer;
	public SkinnedMeshRenderer[] skinnedMeshRenderer;
	public Material[] skin1;
	public Material[] skin2;
	public Material[] skin3;
	public Material[] skin4;
	
	Dictionary<string, Material> dis;
	
	/// <summary>
	/// Any skinID outside 0–3 leaves matID at 0, so mat stays null and the method returns without
	/// changing anything.
	/// </summary>
	public void ChangeSkin(int skinID) {
		int matID = 0;
		switch (skinID) {
		case 0:
			matID = 1;
			break;
		case 1:
			matID = 2;
			break;
		case 2:
			matID = 3;
			break;
		case 3:
			matID = 4;
			break;
		}
		// The lookup is rebuilt on every call, so only the chosen set is used; two materials with
		// the same name in one set make Add throw.
		dis = new Dictionary<string, Material>();
		Material[] mat = null;
		switch (matID) {
		case 0:
			break;
		case 1:
			mat = skin1;
			break;
		case 2:
			mat = skin2;
			break;
		case 3:
			mat = skin3;
			break;
		case 4:
			mat = skin4;
			break;
		}

		if (mat == null)
			return;

		for (int i = 0; i < mat.Length; i++) {
			// Renderer.materials returns instanced copies whose names end in " (Instance)", so
			// keys are built to match, e.g. "Body" becomes "Body (Instance)".
			dis.Add(mat[i].name + " (Instance)", mat[i]);
		}
		
		if (mat.Length > 0) {
			ChangeSkin();
		}
	}

	private void ChangeSkin()
	{
		// Skinned renderers are walked only when meshRenderer is null; otherwise the mesh
		// renderers are walked, even if skinned ones are also set.
		if (skinnedMeshRenderer != null && meshRenderer == null) {
			for (int i = 0; i < skinnedMeshRenderer.Length; i++) {
				Material[] skinnedMat = skinnedMeshRenderer[i].materials;
				Material[] tempSkinnedMat = new Material[skinnedMat.Length];
				for (int j = 0; j < skinnedMat.Length; j++) {
					string tempName = skinnedMat[j].name;
					// A slot whose material name has no key is left null in the new array instead
					// of keeping its old material.
					if (dis.ContainsKey(tempName)) {
						tempSkinnedMat[j] = dis[tempName];
					}
				}
				skinnedMeshRenderer[i].materials = tempSkinnedMat;
			}
		} else {
			for (int i = 0; i < meshRenderer.Length; i++) {
				Material[] mesheMat = meshRenderer[i].materials;
				Material[] tempMeshMat = new Material[mesheMat.Length];
				for (int j = 0; j < mesheMat.Length; j++) {
					string tempName = mesheMat[j].name;
					if (dis.ContainsKey(tempName)) {
						tempMeshMat[j] = dis[tempName];
					}
				}
				meshRenderer[i].materials = tempMeshMat;
			}
		}
	}
}
