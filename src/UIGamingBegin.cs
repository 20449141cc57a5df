/*
 * Plays the start3, start2, start1 and go countdown sprites. PlayStart polls CheckPlay every
 * second until the brain exists, is operating and is not paused; it then shows the first frame,
 * sets the card tip and plays the countdown sound. Each NextFrame call moves to the next sprite.
 * Reaching index 2 starts the move tweens, and reaching _indexMax hides the countdown. PlayPause
 * restarts the sequence for a resume, leaving out the final go frame.
 */
using UnityEngine;

public class UIGamingBegin : MonoBehaviour
{

    public GameObject BeginObj;
    public UISprite SprValue;
    public TweenScale TweScale;
    public UIAtlas Game_1;
    public UIAtlas Game_2;
    private int _index;
    private int _indexMax;

    private string[] _strs = new string[] { "start3", "start2", "start1", "go" };

    private CardTips _cardTips;
    private UIGamingMoveManage _moveManage;

    public void Init(CardTips cardTips, UIGamingMoveManage moveManage)
    {
        _cardTips = cardTips;
        _moveManage = moveManage;
    }

    public void PlayStart()
    {
        _indexMax = _strs.Length;
        InvokeRepeating("CheckPlay", 0, 1);
    }

    public void PlayStart(TweenScale tweScale)
    {
        _indexMax = _strs.Length;
        InvokeRepeating("CheckPlay", 0, 1);
        tweScale.delay = 1;
        tweScale.PlayForward();
    }

    public void PlayPause()
    {
        // On resume _indexMax is 3, so frames 0, 1 and 2 show, and the NextFrame that reaches 3
        // hides the countdown before go appears.
        _indexMax = _strs.Length -1;
        _index = 0;
        SprValue.atlas = Game_2;
        SprValue.spriteName = "Game_" + _strs[_index];
        SprValue.MakePixelPerfect();

        gameObject.SetActive(true);
        BeginObj.SetActive(true);
        TweScale.ResetToBeginning();
        TweScale.PlayForward();

        StaticInfo.GamingMusicSource.PlayEffect(38, false);
    }

    public bool IsEnd()
    {
        return _index >= _indexMax;
    }

    /// <summary>
    /// 提示下一张图
    /// </summary>
    public void NextFrame()
    {
        _index++;
        // Index 2 is the start1 frame. _moveManage.Play ignores repeat calls, so the tweens start
        // only once.
        if (_index == 2 && _moveManage != null)
        {
            _moveManage.Play();
        }
        if (_index >= _indexMax)
        {
            gameObject.SetActive(false);
            BeginObj.SetActive(false);
            _index = 0;
        }
        else
        {
            // Index 3 is go, which is drawn from the Game_1 atlas.
            if (_index == 3)
            {
                SprValue.atlas = Game_1;
            }
            SprValue.spriteName = "Game_" + _strs[_index];
            SprValue.MakePixelPerfect();
            TweScale.ResetToBeginning();
            TweScale.PlayForward();
            
        }
    }

    private void CheckPlay()
    {
        if (StaticInfo.brain == null || !StaticInfo.brain.isOperationGame || StaticInfo.IsPauseGame)
        {
            return;
        }
        // Cancelled first, so the setup below runs once the game becomes ready.
        CancelInvoke("CheckPlay");
        BeginObj.SetActive(true);
        TweScale.PlayForward();
        if (_cardTips != null)
        {
            UITool.SetParent(_cardTips.gameObject, "AnchorCenter");
            _cardTips.SetCardTip();
        }
        StaticInfo.brain.Begin321Sound();
    }
}
