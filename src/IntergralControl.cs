/*
 * Requests the leaderboard for the MARK field of the current uid and shows it ten rows per page,
 * with scores followed by 分. The network callback stores the reply through createIntegral and then
 * builds the rows, so IntegralList is filled before createUI reads it. After the rows, the
 * own-rank display is updated through updataMyDataIntergral. The page handlers set curPage and
 * rebuild through ResetPanel, and UpdataUI derives each row's list index from that same field.
 */
using UnityEngine;

public class IntergralControl : MonoBehaviour
{
    public GameObject listRoot;

    public GameObject UIDraggableObj;
    void Start()
    {
        intergralResquest();
    }
    /// <summary>
    /// 榜单数据请求
    /// </summary>
    void intergralResquest()
    {
        string uid = StaticInfo.Setting.Uid;
        TheNet.CreateTheNet(intergralCallBack).UserRank(uid, UserInfoFieldConstant.MARK);
    }

    void intergralCallBack(short cmd, NetState code, object data)
    {
        // Closed before any check, so the wait indicator also goes away on failure or an empty
        // reply.
        NetworkMono.CloseWait();
        DebugWrapper.Log("> IntergralControl,intergralCallBack < -- > start <");
        if (code == NetState.ConnectionSuccess)
        {
            if (cmd == CMD.CMD_USERRANK)
            {
                NET_USERRANK rank = (NET_USERRANK)data;
                // An empty reply returns before the UI or the own-rank display is touched.
                if (rank.list == null)
                {
                    DebugWrapper.Log("> IntergralControl,intergralCallBack < -- > rank.list == null <");
                    return;
                }
                // Fills IntegralList, which createUI then pages through. The order of these two
                // calls matters.
                TopUIDataList.Instance.createIntegral(rank);
                createUI();
                TopControl.Instance.updataMyDataIntergral();


            }
        }
        else
        {
            NetworkMono.Show("确定", "连接超时或数据错误！！！", null);
        }
        DebugWrapper.Log("> IntergralControl,intergralCallBack < -- > over <");
    }
    void createUI()
    {
        DebugWrapper.Log("> IntergralControl,createUI <");
        Object Obj = Resources.Load("UI/Top/Item");
        int listCount = UITool.operateLenght<TopData>(TopUIDataList.Instance.IntegralList, 10, curPage);
        totalPage = UITool.operateTotal<TopData>(TopUIDataList.Instance.IntegralList, 10);
        DebugWrapper.Log("curPage = " + totalPage);
        for (int i = 0; i < listCount; i++)
        {
            GameObject goObj = Object.Instantiate(Obj) as GameObject;
            // Two-digit names "11" to "20" keep the rows ahead of the page item named "21".
            goObj.name = (i + 11) + "";
            UITool.SetParent(goObj, listRoot);
            UpdataUI(goObj, i);
            // The page item is appended once, after the last row, and only when the list has at
            // least 11 entries.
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
        lived = TopUIDataList.Instance.IntegralList.Count;
        if (lived < 11)
        {
            return false;
        }
        return true;
    }

    void UpdataUI(GameObject obj, int id)
    {
        // Row position to list index: curPage 1, row 4 gives index 4 and rank "05".
        id = (curPage - 1) * 10 + id;
        DebugWrapper.Log("id" + id);
        //获取脚本
        TopManager manager = obj.GetComponent<TopManager>();
        //获取数据
        TopData _obj = TopUIDataList.Instance.IntegralList[id];
        //排行
        if (id < 3)
        {
            // The top three ranks use sprites instead of text, and the text rank object is hidden
            // on the new row.
            manager.rankS.spriteName = "paiHangBang" + (id + 1);
            manager.rankLObj.SetActive(false);
        }
        else
        {
            // Padded with {0:00}, so rank 9 shows "09" while rank 123 still shows "123".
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
        manager.gold.text = _obj.score + "分";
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
        // Resets the scroll position, then clears the old children, because createUI only appends
        // rows.
        UIScrollView view = UIDraggableObj.GetComponent<UIScrollView>();
        view.ResetPosition();
        UITool.clearListRootChild(listRoot);
        createUI();
    }
}
