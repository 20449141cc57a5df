/*
 * Swaps a car's materials for those of one of four skins by matching material names.
 * ChangeSkin(int) maps skin IDs 0 to 3 onto skin1 to skin4 and fills the dis dictionary. The
 * dictionary is keyed by each skin material's name plus " (Instance)", because Renderer.materials
 * returns instanced copies whose names carry that suffix. The parameterless ChangeSkin then walks
 * every slot of the chosen renderers and replaces each slot whose current name is found in dis.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarSkin : MonoBehaviour
{
    public MeshRenderer[] meshRenderer;
    public SkinnedMeshRenderer[] skinnedMeshRenderer;
    public Material[] skin1;
    public Material[] skin2;
    public Material[] skin3;
    public Material[] skin4;
    /// <summary>
    /// Built afresh by each ChangeSkin(int) call and read only by the parameterless ChangeSkin,
    /// which must run after it.
    /// </summary>
    private Dictionary<string, Material> dis;

    void FixedUpdate()
    {

    }

    public void ChangeSkin(int skinID)
    {
        // Any ID outside 0 to 3 leaves skinIndex at 0, so no array is picked and the method
        // returns before touching the renderers.
        int skinIndex = 0;
        switch (skinID)
        {
            case 0:
                skinIndex = 1;
                break;
            case 1:
                skinIndex = 2;
                break;
            case 2:
                skinIndex = 3;
                break;
            case 3:
                skinIndex = 4;
                break;
        }
        dis = new Dictionary<string, Material>();
        Material[] skinMaterial = null;
        switch (skinIndex)
        {
            case 1:
                skinMaterial = skin1;
                break;
            case 2:
                skinMaterial = skin2;
                break;
            case 3:
                skinMaterial = skin3;
                break;
            case 4:
                skinMaterial = skin4;
                break;
        }
        if (skinMaterial == null)
        {
            return;
        }

        for (int i = 0; i < skinMaterial.Length; i++)
        {
            // Names in one skin must be unique, or Add throws on the duplicate key.
            dis.Add(skinMaterial[i].name + " (Instance)", skinMaterial[i]);
        }

        if (skinMaterial.Length > 0)
        {
            ChangeSkin();
        }
    }

    /// <summary>
    /// Only skinned renderers are used when meshRenderer is null or empty. Otherwise meshRenderer
    /// is used, and it throws if it is null.
    /// </summary>
    void ChangeSkin()
    {
        if (skinnedMeshRenderer != null && (meshRenderer == null || meshRenderer.Length == 0))
        {
            //有蒙皮网格动画
            for (int j = 0; j < skinnedMeshRenderer.Length; j++)
            {
                Material[] currentMaterial = skinnedMeshRenderer[j].materials;
                // Slots with no matching name stay null in the new array, so the renderer loses
                // that material and does not keep its old one.
                Material[] tempMArr = new Material[currentMaterial.Length];

                for (int i = 0; i < currentMaterial.Length; i++)
                {
                    string materialName = currentMaterial[i].name;
                    if (dis.ContainsKey(materialName))
                    {
                        tempMArr[i] = dis[materialName];
                    }
                }
                skinnedMeshRenderer[j].materials = tempMArr;
            }
        }
        else
        {
            for (int j = 0; j < meshRenderer.Length; j++)
            {
                Material[] currentMaterial = meshRenderer[j].materials;
                Material[] tempMArr = new Material[currentMaterial.Length];

                for (int i = 0; i < currentMaterial.Length; i++)
                {
                    string materialName = currentMaterial[i].name;
                    if (dis.ContainsKey(materialName))
                    {
                        tempMArr[i] = dis[materialName];
                    }
                }
                meshRenderer[j].materials = tempMArr;
            }
        }
    }
}
