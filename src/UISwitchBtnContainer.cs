/*
 * Builds a row of tab buttons from a UISwitchBtnInfo and switches between views, one per tab. Each
 * view controller must be registered with AddIViewCrearte before its tab is first opened, because
 * Open asks it for the view object at that point, keeps the object in a pool, and afterwards only
 * toggles it active. Opening a tab deactivates the previous one and swaps the button sprites, so
 * the open tab uses the selected background and the text name with suffix 1, while the others use
 * suffix 2.
 */
using UnityEngine;

public class UISwitchBtnContainer
{
    private const int _space = 250;

    private UISwitchBtn[] _uiSwitchBtns;
    private BaseViewController[] _iViewArray;
    private GameObject[] _viewPool;
    private GameObject _container;
    private UISwitchBtnInfo _btnInfo;
    /// <summary>
    /// -1 means no tab is open yet, so the first open skips Close.
    /// </summary>
    private int _curIndex = -1;

    public UISwitchBtnContainer(UISwitchBtnInfo btnInfo)
    {
        _btnInfo = btnInfo;
        _uiSwitchBtns = new UISwitchBtn[_btnInfo.BtnCount];
        _iViewArray = new BaseViewController[_btnInfo.BtnCount];
        _viewPool = new GameObject[_btnInfo.BtnCount];
    }
    /// <summary>
    /// 创建“菜单Btn”群
    /// </summary>
    public void CreateBtns()
    {
        _container = UITool.CreatGameObjectAssetBundle("SwitchBtnContainer", _btnInfo.Parent, new Vector3(486, -119, 0));
        for (int i = 0; i < _btnInfo.BtnCount; i++)
        {
            // Buttons sit 250 apart starting at x -70: index 0 at -70, index 1 at 180, index 2 at
            // 430.
            _uiSwitchBtns[i] = UITool.CreatGameObjectAssetBundle<UISwitchBtn>(_btnInfo.Patch, _container, new Vector3(-70 + _space * i, 162, 0));
            _uiSwitchBtns[i].Init(_btnInfo.BgUnSeleteName, _btnInfo.TextNames[i] + "2", i);
            _uiSwitchBtns[i].SetCallBack(SwitchBtnCallBack);
            _uiSwitchBtns[i].SetLayer(_btnInfo.LayerName);
        }
    }

    public void DestoryContainer()
    {
        GameObject.Destroy(_container);
		int i = _viewPool.Length;
		while((i -= 1) >= 0)
		{
			GameObject.Destroy(_viewPool[i]);
		}
    }
	
    public void AddIViewCrearte(BaseViewController iView, int index)
	{
		_iViewArray[index] = iView;
    }
	
    /// <summary>
    /// 切换界面，先关闭旧的界面，然后再打开新的界面。
    /// </summary>
    /// <param name="index">新界面的索引.</param>
    public void OpenView(int index)
    {
        if (_curIndex == index)
            return;
        if (_curIndex >= 0)
            Close();
        _curIndex = index;
        Open();
    }
    public UISwitchBtn GetBtn(int index)
    {
        return _uiSwitchBtns[index];
    }
	private void Close()
	{		
		_viewPool[_curIndex].SetActive(false);
		_uiSwitchBtns[_curIndex].SetBg(_btnInfo.BgUnSeleteName, _btnInfo.TextNames[_curIndex] + "2");
	}
	
	private void Open()
	{
		if(_viewPool[_curIndex] == null)
		{			
			_viewPool[_curIndex] = _iViewArray[_curIndex].GetViewObj();
		}
		_viewPool[_curIndex].SetActive(true);		
		_uiSwitchBtns[_curIndex].SetBg(_btnInfo.BgSeleteName, _btnInfo.TextNames[_curIndex] + "1");
	}
	
	private void SwitchBtnCallBack(GameObject obj)
	{
		UISwitchBtn tempSwitchBtn = obj.GetComponent<UISwitchBtn>();
		// The sound plays before the same-tab check, so clicking the tab that is already open
		// still plays it.
		StaticInfo.UIMusicSource.PlayEffect(49);
		if (_curIndex == tempSwitchBtn.BtnID)
			return;		
		// Close assumes a tab is already open, so it is skipped when clicking before any OpenView
		// call.
		if (_curIndex >= 0)
			Close();
		_curIndex = tempSwitchBtn.BtnID;
		Open();
	}
}
