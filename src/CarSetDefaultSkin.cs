/*
 * Puts materials on the groups of renderers listed in skinItemArray. The parameterless
 * SetDefaultSkin waits 0.1 seconds in a coroutine and then gives each group its own materialArray.
 * The skin-ID paths take one of the skin arrays and key its materials by position. Each group's
 * renderers then get the materials named by that group's materialIndexArray, either at once or
 * after the same 0.1 second delay. DefaultSkinItem is the serializable record that pairs renderers
 * with a direct material list or with indices into a skin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarSetDefaultSkin : MonoBehaviour
{
    public Material[] skin1;
    public Material[] skin2;
    public Material[] skin3;
    public Material[] skin4;

    [SerializeField]
    public DefaultSkinItem[] skinItemArray;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnGUI()
    {
    }

    public void SetDefaultSkin()
    {
        StartCoroutine(YieldSetDefaultSkin());
    }

    public void SetDefaultSkin(int skinID)
    {
        Material[] temp_Arg = FindCurrentSkin(skinID);
        Dictionary<int, Material> temp_Dic = ArrayToDic(temp_Arg);
        SetSkin(temp_Dic);
    }

    public void YieldSetDefaultSkin(int skinID)
    {
        skinID = 1;
        Material[] temp_Arg = FindCurrentSkin(skinID);
        Dictionary<int, Material> temp_Dic = ArrayToDic(temp_Arg);
        StartCoroutine(YieldSetSkin(temp_Dic));
    }

    private Material[] FindCurrentSkin(int skinID)
    {
        skinID = 0;
        switch (skinID)
        {
            case 0:
                return skin1;
            case 1:
                return skin2;
            case 2:
                return skin3;
            case 3:
                return skin4;
            default:
                return skin1;
        }
    }

    IEnumerator YieldSetSkin(Dictionary<int, Material> skinDic)
    {
        yield return new WaitForSeconds(0.1F);
        SetSkin(skinDic);
    }

    /// <summary>
    /// A null or empty dictionary changes nothing. Groups without indices are left as they are.
    /// Indices missing from the dictionary are skipped, so the array shrinks: with a three-material
    /// skin and indices {0, 2, 5}, each renderer gets [m0, m2].
    /// </summary>
    void SetSkin(Dictionary<int, Material> skinDic)
    {
        if (skinDic != null && skinDic.Count > 0)
        {
            for (int i = 0; i < skinItemArray.Length; i++)
            {
                DefaultSkinItem temp_SkinItem = skinItemArray[i];
                if (temp_SkinItem.materialIndexArray != null && temp_SkinItem.materialIndexArray.Length > 0)
                {
                    List<Material> temp_mList = new List<Material>();
                    for (int j = 0; j < temp_SkinItem.materialIndexArray.Length; j++)
                    {
                        if (skinDic.ContainsKey(temp_SkinItem.materialIndexArray[j]))
                        {
                            temp_mList.Add(skinDic[temp_SkinItem.materialIndexArray[j]]);
                        }
                    }
                    for (int k = 0; k < temp_SkinItem.iRenderer.Length; k++)
                    {
                        // Every renderer in the group gets an array built from the same list, so
                        // they all show the same materials.
                        temp_SkinItem.iRenderer[k].materials = temp_mList.ToArray();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Keys each material by its position in the array. A null or empty array returns null, which
    /// SetSkin treats as nothing to apply.
    /// </summary>
    Dictionary<int, Material> ArrayToDic(Material[] skinArray)
    {
        if (skinArray != null && skinArray.Length > 0)
        {
            Dictionary<int, Material> temp_Dic = new Dictionary<int, Material>();
            for (int i = 0; i < skinArray.Length; i++)
            {
                temp_Dic.Add(i, skinArray[i]);
            }
            return temp_Dic;
        }
        return null;
    }

    IEnumerator YieldSetDefaultSkin()
    {
        yield return new WaitForSeconds(0.1F);
        SetSkin();
    }

    /// <summary>
    /// Groups whose materialArray is null or empty keep their current materials.
    /// </summary>
    void SetSkin()
    {
        for (int i = 0; i < skinItemArray.Length; i++)
        {
            DefaultSkinItem temp_SkinItem = skinItemArray[i];
            if (temp_SkinItem.materialArray != null && temp_SkinItem.materialArray.Length > 0)
            {
                for (int j = 0; j < temp_SkinItem.iRenderer.Length; j++)
                {
                    temp_SkinItem.iRenderer[j].materials = temp_SkinItem.materialArray;
                }
            }
        }
    }

}

[System.Serializable]
public class DefaultSkinItem
{
    [SerializeField]
    public Renderer[] iRenderer;
    [SerializeField]
    public Material[] materialArray;
    [SerializeField]
    public int[] materialIndexArray;
}
