/*
 * Shows two on/off button pairs, for music and for sound effects; index 0 is the "open" button and
 * index 1 the "off" button. SetBtnStyle highlights the side matching the GameSet flag and records
 * that button as current. A click on the current button only plays the click effect. A click on
 * the other one calls the GameSet setter, reads the flag back, restyles and shows a balloon tip.
 */
using UnityEngine;

public class MusicControl : MonoBehaviour
{
    public UICommonBtn[] BtnMusics;
    public UICommonBtn[] BtnSounds;

    private const int STATE_OPEN = 0;
    private const int STATE_CLOSE = 1;

    private GameObject _curBtnMusicObj;
    private GameObject _curBtnSoundObj;
    // Use this for initialization
    void Start()
    {
        SetBtnStyle(BtnMusics, ref _curBtnMusicObj, GameSet.IsOpenMusic());
        SetBtnStyle(BtnSounds, ref _curBtnSoundObj, GameSet.IsOpenSound());

        // Both arrays are indexed with the music array's length, so BtnSounds must hold at least
        // as many buttons as BtnMusics.
        for (int i = BtnMusics.Length - 1; i >= 0; --i) {
            BtnMusics[i].SetCallBack(MusicCallBack);
            BtnSounds[i].SetCallBack(SoundCallBack);
        }
    }

    private void MusicCallBack(GameObject obj) {
        StaticInfo.UIMusicSource.PlayEffect(49);
        // Comparing against the remembered current button ignores clicks on the side that is
        // already active.
        if (_curBtnMusicObj == obj)
            return;
       
        GameSet.SetMusic();
        // The style is rebuilt from IsOpenMusic after SetMusic rather than from the clicked
        // button.
        SetBtnStyle(BtnMusics, ref _curBtnMusicObj, GameSet.IsOpenMusic());
        SetTip("音乐设置：" + (GameSet.IsOpenMusic() ? "开" : "关"));
    }

    private void SoundCallBack(GameObject obj)
    {
        StaticInfo.UIMusicSource.PlayEffect(49);
        if (_curBtnSoundObj == obj)
            return;

        GameSet.SetSound();
        SetBtnStyle(BtnSounds, ref _curBtnSoundObj, GameSet.IsOpenSound());
        SetTip("音效设置：" + (GameSet.IsOpenSound() ? "开" : "关"));
    }

    /// <summary>
    /// Needs at least two buttons. Example with isOpen true: button 0 shows its background with
    /// "open1", button 1 hides its background with "off2", and curObj becomes button 0.
    /// </summary>
    private void SetBtnStyle(UICommonBtn[] btns, ref GameObject curObj,  bool isOpen) {
        btns[0].SprBg.gameObject.SetActive(isOpen);
        btns[0].SprText.spriteName = isOpen ? "open1" : "open2";

        btns[1].SprBg.gameObject.SetActive(!isOpen);
        btns[1].SprText.spriteName = !isOpen ? "off1" : "off2";

        curObj = isOpen ? btns[0].gameObject : btns[1].gameObject;
    }

    private void SetTip(string text) {
        BalloonTipContainer container = new BalloonTipContainer(gameObject);
        container.AddBalloon(text);
        container.Open();
    }
}
