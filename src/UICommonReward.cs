/*
 * Drives a single reward entry: its icon sprite and atlas, its text, optional level and star
 * overlays, which input components are active, and a slide tween. The caller sets it up through
 * SetInfo and the SetEff methods, picks an interaction mode with SetComponent, and can start and
 * poll the tween.
 */
using UnityEngine;

public class UICommonReward : MonoBehaviour {

    /// <summary>
    /// The int type passed to SetInfo is cast to this enum, so its order fixes what each number
    /// means.
    /// </summary>
    private enum AtlasState
    {
        Common,
        Card,
        Clip,
        Exchange,
        ChengJiu,
        Car,
        Gril,
    }

    public enum State 
    {
        Btn,
        Drop,
        DropBtn,
        Nothing,
    }

    public GameObject BlackBg;
    public UISprite SprCarLevel;
    public UISprite SprStar; 

    public UISprite SprIcon;
    public UILabel LabText;

    [HideInInspector]
    public string ID;

    public TweenPosition ItemTween;

    public BoxCollider Collider;
    public UIDragScrollView Contents;

    public UIAtlas Gift;
    public UIAtlas Car;
    public UIAtlas Card;

    /// <summary>
    /// Sets only the sprite name and text. It keeps whatever atlas SprIcon already has.
    /// </summary>
    public void SetInfo(string id ,string text)
    {
        SprIcon.spriteName = id;
        LabText.text = text;
    }

    public void SetInfo(int type , string id, string text)
    {
        SetAtlas(type);
        SprIcon.spriteName = id ;
        // For Gril icons the sprite is resized to its native pixel size.
        if (type == (int)AtlasState.Gril)
            SprIcon.MakePixelPerfect();
        LabText.text = text;
    }

    public void SetEffLevel(string level)
    {
        BlackBg.SetActive(true);
        SprCarLevel.gameObject.SetActive(true);
        SprCarLevel.spriteName = level;
    }

    public void SetEffStar(int level)
    {
        BlackBg.SetActive(true);
        SprStar.gameObject.SetActive(true);
        // Each star level fills 20%, so level 3 gives 0.6 and level 5 fills the sprite.
        SprStar.fillAmount = (float)(0.2 * level);
    }

    public void SetComponent(State state)
    {
        // Btn turns off drag scrolling, Nothing turns off both components, and Drop and DropBtn
        // behave the same here.
        switch (state)
        {
            case State.Btn:
                Collider.enabled = true;
                Contents.enabled = false;
                break;

            case State.Drop:
                Collider.enabled = true;
                Contents.enabled = true;
                break;

            case State.DropBtn:
                Collider.enabled = true;
                Contents.enabled = true;
                break;

            case State.Nothing:
                Collider.enabled = false;
                Contents.enabled = false;
                break;
        }
    }

    public void Play()
    {
        // Starts from the current local position, so the item slides from wherever it sits to (50,
        // 0, 0).
        ItemTween.from = transform.localPosition;
        ItemTween.to = new Vector3(50, 0, 0);
        ItemTween.PlayForward();
    }

    public bool IsPlay()
    {
        // Reports the tween component's enabled flag.
        return ItemTween.enabled;
    }

	public void SetClickCallback (UIEventListener.VoidDelegate callback)
    {
        BtnCallBack.SetCallBack(gameObject, callback);
	}

    private void SetAtlas(int type)
    {
        // Card uses the Card atlas and every other listed type uses Gift. A value outside the enum
        // leaves the atlas unchanged.
        switch ((AtlasState)type)
        {
            case AtlasState.Common:
            case AtlasState.Clip:
            case AtlasState.Exchange:
            case AtlasState.ChengJiu:
            case AtlasState.Car:
            case AtlasState.Gril:
                SprIcon.atlas = Gift;
                break;

            case AtlasState.Card:
                SprIcon.atlas = Card;
                break;
        }
    }
}
