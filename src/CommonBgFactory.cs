/*
 * Builds a background prefab by name under a parent at a local position, the origin by default,
 * with unit scale; the constants are names to pass.
 */
using System;
using UnityEngine;

public class CommonBgFactory
{
    public CommonBgFactory()
    {
    }

    public const String BG_ACTIVE = "ActivityBg";
	public const String BG_INFO = "PlayerInfoBg";
    public static UICommonBg CreateBg(String type, GameObject parent)
    {
        return CreateBg(type, parent, Vector3.zero);
    }

    public static UICommonBg CreateBg(String type, GameObject parent, Vector3 position)
    {
        return UITool.CreatGameObjectAssetBundle<UICommonBg>(type, parent, position);
    }
}
