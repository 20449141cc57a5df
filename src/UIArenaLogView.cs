/*
 * A popup listing arena log records, one bar per record. Start adds the cover and a background
 * whose close button only deactivates the popup, so its owner can show it again through Play.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections.Generic;

public class UIArenaLogView : MonoBehaviour
{
    public GameObject           MianView;
    public TweenScale           TweScale;
    void Start()
    {
        new CommonCover(this.gameObject).OpenNotAlpha();
        new CommonBgController(CommonBgFactory.CreateBg("PlayerInfoBg",MianView)).SetCommonBgInfo(606,334,3,CloseCallback);
    }

    public void Init(List<ArenaChallengerRecord> logs)
    {
        if(logs == null)
            return;
        for(int i= 0;i < logs.Count;++i)
        {
            // Rows go down 27 units each from y 95. For example, the third row (i = 2) sits at y
            // 41.
            UIArenaLogBar logBar = UITool.CreatGameObjectAssetBundle<UIArenaLogBar>("ArenaLogBar",MianView,new Vector3(-220f,95f - i *  27));
            logBar.Init(logs[i]);
        }
    }

    public void Play()
    {
        this.gameObject.SetActive(true);
        TweScale.ResetToBeginning();
        TweScale.PlayForward();
    }

    void CloseCallback(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(SoundID.BUTTON_CLOSE);
        this.gameObject.SetActive(false);
    }
}
