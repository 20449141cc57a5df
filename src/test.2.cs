/*
 * Debug panel drawn with immediate-mode GUI. Each button calls into another game system, for
 * example to create a popup or tip, switch to the garage or level scene, or check the text-area
 * content against a pattern. The typed text is kept in str so it persists between OnGUI calls.
 */
using UnityEngine;
using System.IO;
using System.Timers;
using System;
using System.Text.RegularExpressions;

public class test : MonoBehaviour
{
    public GameObject parent;

    public void UIClick()
    {
        UnityEngine.Debug.Log("yes");
    }

    string str = String.Empty;
    void OnGUI()
    {
        if (GUILayout.Button("测试"))
        {
            UnityEngine.Debug.LogError("测试测试测试测试");
            MaterialInsufficient.CreateFactory(parent, "1");
        }
        if (GUILayout.Button("load游戏中预设"))
        {

        }

        if (GUILayout.Button("创建提示条"))
        {
            MainLineUpdateTip.Create("abcabcabcabcabcabcabcabcabcabcabc");
        }

        if (GUILayout.Button("创建提示"))
        {
            // Needs an object at this hierarchy path in the loaded scene.
            NewbieTool.CreateNewPatternTip(GameObject.Find("NoticePrefabs(Clone)/Camera/Anchor"), 11);
        }

        if (GUILayout.Button("开启新关卡"))
        {
            NewbieTool.CreateNewPatternTip(GameObject.Find("NoticePrefabs(Clone)/Camera/Anchor"), 11);
        }

        if (GUILayout.Button("跳车库"))
        {
            UISkipScript.ChangeScene(UISkipScript.Type.Garage);
        }

        if (GUILayout.Button("跳无尽模式"))
        {
        }

        if (GUILayout.Button("跳生涯模式"))
        {
            // Level data is initialised from the chapter config before the scene switch.
            LevelDataHandler.Init(StaticInfo.MChapterConfig);
            UISkipScript.ChangeScene(UISkipScript.Type.Level);
        }

        #region 测试数值框
        str = GUILayout.TextArea(str);
        #endregion

        #region 测试主线通关判断
        if (GUILayout.Button("添加主线进度"))
        {
        }
        if (GUILayout.Button("test"))
        {
            // Matches only a string of 2 to 7 characters, each in the range U+4E00 to U+9FA5; the
            // result is logged as True or False.
            string pattern = @"^[\u4e00-\u9fa5]{2,7}$";
            Debug.LogError(Regex.IsMatch(str, pattern));
        }
        if (GUILayout.Button("测试"))
        {
        }

        if (GUILayout.Button("上传新手"))
        {
        }

        #endregion
    }

    public void newbieCallback(object obj)
    {

    }
}
