/*
 * Fetches the diamond leaderboard for the current user's uid and shows it ten rows per page in an
 * NGUI grid. Start sends the request. The callback stores the reply in TopUIDataList and only then
 * builds the rows, so createUI must not run before that data exists. curPage is the shared state:
 * UpdataUI turns each row position into a list index from it, and the page handlers change it and
 * rebuild the whole list through ResetPanel.
 */
using UnityEngine;


public class DiamondControl : MonoBehaviour
{
    public GameObject listRoot;

    public GameObject UIDraggableObj;
	void Start ()
    {
        diamondResquest();
	}
    /// <summary>
    /// 榜单数据请求
    /// </summary>
    void diamondResquest()
    {
        string uid = StaticInfo.Setting.Uid;
        TheNet.CreateTheNet(diamondCallBack).UserRank(uid, UserInfoFieldConstant.DIAMOND);

    }

    void diamondCallBack(short cmd, NetState code, object data)
    {
        // The wait indicator is closed before any branch, so it is also dismissed on failure, on a
        // different command and on an empty reply.
        NetworkMono.CloseWait();
        DebugWrapper.Log("> DiamondControl,diamondCallBack < -- > start <");
        if (code == NetState.ConnectionSuccess)
        {
            if (cmd == CMD.CMD_USERRANK)
            {
                NET_USERRANK rank = (NET_USERRANK)data;
                // A reply without a list leaves the existing rows as they are and skips the update
                // of the player's own rank.
                if (rank.list == null)
                {
                    DebugWrapper.Log("> DiamondControl,diamondCallBack < -- > rank.list == null <");
                    return;
                }
                // DiamondList must be filled first, because createUI reads its count and its
                // entries.
                TopUIDataList.Instance.createDiamond(rank);
                createUI();
                TopControl.Instance.updataMyData();


            }
        }
        else
        {
            NetworkMono.Show("确定", "连接超时或数据错误！！！", null);
        }
        DebugWrapper.Log("> DiamondControl,diamondCallBack < -- > over <");
    }
    void createUI()
    {
        DebugWrapper.Log("> DiamondControl,createUI <");
        Object Obj = Resources.Load("UI/Top/Item");
        int listCount = UITool.operateLenght<TopData>(TopUIDataList.Instance.DiamondList, 10, curPage);
        totalPage = UITool.operateTotal<TopData>(TopUIDataList.Instance.DiamondList, 10);
        DebugWrapper.Log("curPage = " + totalPage);
        for (int i = 0; i < listCount; i++)
        {
            GameObject goObj = Object.Instantiate(Obj) as GameObject;
            // Rows are named "11" upward, so every name has two digits, and the page item's name
            // "21" follows the last row's "20".
            goObj.name = (i + 11) + "";
            UITool.SetParent(goObj, listRoot);
            UpdataUI(goObj, i);
            // The page item is added after the last row only when the list holds 11 or more
            // entries, that is, more than one page.
            if (i == listCount - 1 && isCreatePage())
            {
                createPageItem();
            }
        }
        listRoot.GetComponent<UIGrid>().repositionNow = true;
    }

    private bool isCreatePage()
    {
        int lived;
        lived = TopUIDataList.Instance.DiamondList.Count;
        if (lived < 11)
        {
            return false;
        }
        return true;
    }

    void UpdataUI(GameObject obj, int id)
    {
        // Turns the row position into a list index: on page 2, row 3 becomes index 13 and is shown
        // as rank "14".
        id = (curPage - 1) * 10 + id;
        DebugWrapper.Log("id" + id);
        //获取脚本
        TopManager manager = obj.GetComponent<TopManager>();
        //获取数据
        TopData _obj = TopUIDataList.Instance.DiamondList[id];
        //排行
        if (id < 3)
        {
            // The first three ranks use the sprites paiHangBang1 to paiHangBang3. Every new row
            // carries both rank objects, so the unused one is hidden.
            manager.rankS.spriteName = "paiHangBang" + (id + 1);
            manager.rankLObj.SetActive(false);
        }
        else
        {
            // Ranks from 4 up are zero-padded to two digits, so index 3 shows "04".
            manager.rankL.text = string.Format("{0:00}", (id + 1));
            manager.rankSObj.SetActive(false);
        }
        //更新性别
        manager.sex.spriteName = _obj.sex;
        //昵称
        manager.Name.text = _obj.name;
        //等级
        manager.level.text = "Lv." + _obj.level + " " + _obj.levelName;
        //更新品质 icon和碎片数量
        manager.quality.spriteName = _obj.quality;
        //更新品质名称
        manager.carName.text = _obj.carName;
        //更新分数
        manager.gold.text = _obj.score + " 钻石";
        //更新头像
        manager.icon.spriteName = UITool.GetAvatarString(int.Parse(_obj.icon));
    }
    void createPageItem()
    {
        Object Obj = Resources.Load("UI/CommonOBVEBEX/Item(Page)");
        GameObject goObj = Object.Instantiate(Obj) as GameObject;
        UITool.setGameObjectChildLayer(goObj, "toplist");
        UITool.SetParent(goObj, listRoot);
        goObj.name = "" + 21;

    }

    //(上一页) 商定委托对应事件.
    void upDatagoUp(int cur)
    {
        DebugWrapper.Log("（上一页）更新数据" + cur);
        curPage = cur;
        ResetPanel();
        
    }

    void upDataNext(int cur)
    {
        DebugWrapper.Log("（下一页）更新数据" + cur);
        curPage = cur;
        ResetPanel();
    }

    int totalPage;

    int curPage = 1;


    void ResetPanel()
    {
        // Rows are cleared before rebuilding because createUI only adds children. Without the
        // clear, the old page's rows would stay in the grid.
        UIScrollView view = UIDraggableObj.GetComponent<UIScrollView>();
        view.ResetPosition();
        UITool.clearListRootChild(listRoot);
        createUI();
    }

}
