/*
 * Runs the activity center panel. Start adds a backdrop and a close button that both destroy the
 * panel, builds four tab buttons and shows the first page. It then plays the opening scale tween
 * after 0.2 s. Each button's name holds its index, which a click parses back into State, so
 * _btnNames, State and Views must list the pages in the same order.
 */
using UnityEngine;

public class UIActiveCenter : MonoBehaviour {
	
	public TweenScale TweScale;
	public UIView[] Views;
	public UICommonBtn BtnClose;
	UICommonBtn[] _commonBtns;
	string[] _btnNames = {ActiveCenterConfig.ACTIVE_CAILIAOKUANGSONG, ActiveCenterConfig.ACTIVE_FEIYUELIBAO, ActiveCenterConfig.ACTIVE_YONGCHUANGSHENGYA, ActiveCenterConfig.ACTIVE_MIANFEIDUOBAO };
	enum State {
		Ciaoliao, Feiyue, Yongchuang, Mianfei
	}
	
	State _curState;
	State _preState;
	
	void Start() {
		
		new CommonCover(gameObject).OpenNotAlpha(Close);
		
		BtnClose.SetCallBack(Close);
		
		_commonBtns = new UICommonBtn[4];
		for(int i = 0; i < _commonBtns.Length; ++i) {
			// The buttons stack down from y=110 in 85-unit steps: 110, 25, -60 and -145.
			_commonBtns[i] = UITool.CreatGameObjectAssetBundle<UICommonBtn>("ActiveCenterSwitchBtn", TweScale.gameObject, new Vector2(-230, 110 - i * 85));
			_commonBtns[i].name = i.ToString();
			_commonBtns[i].LabText.text = _btnNames[i];
			_commonBtns[i].SetCallBack(ClickSwitchViewCallback);
		}
		
		_curState 								= State.Ciaoliao;
		_preState 								= State.Ciaoliao;
		Views[(int)_curState].Init();
		Views[(int)_curState].gameObject.SetActive(true);
		_commonBtns[(int)_curState].SetBg("buttom_fjxuanzhong");
		
		// Invoke finds Open by its name string, so renaming Open stops the tween from playing.
		Invoke("Open", 0.2f);
	}
	
	void ClickSwitchViewCallback(GameObject obj) {
		
		StaticInfo.UIMusicSource.PlayEffect(49);
		
		State tempState		= (State)(int.Parse(obj.name));
		
		/* 如果点击的是正在打开的页面 则不处理 */
		if(tempState == _preState) {
			return;
		}
		
		Views[(int)_preState].gameObject.SetActive(false);
		_commonBtns[(int)_preState].SetBg("buttom_fjweixuanzhong");
		
		_preState			= _curState = tempState;
		// Init runs on every switch, not only the first time. UICailiaokuangsongView guards its
		// bar creation for this reason.
		Views[(int)_curState].Init();
		Views[(int)_curState].gameObject.SetActive(true);
		_commonBtns[(int)_curState].SetBg("buttom_fjxuanzhong");
	}
	
	void Open() {
		TweScale.PlayForward();
	}
	
	void Close(GameObject obj) {
		
		StaticInfo.UIMusicSource.PlayEffect(50);
		
		Destroy(gameObject);
	}
	
}
