/// <summary>
/// 具体的游戏题目。针对促销游戏。
///  此类需要挂载在游戏场景的任何一个物体上。。。例如游戏场景的相机上。orz。
/// </summary>
using LitJson;
using System;

public class PromotionGame : NetWorkGameBase {

    void RaceRank(object data) {
        raceRank = NetWorkTool.FindMySelfScore((NET_RACERANK)data);
        if (raceRank.rank.score != null) {
            // Keeps the text before the first '.', so "123.45" becomes "123"; FinishCallBack then
            // runs.
            raceRank.rank.score = raceRank.rank.score.Split('.')[0];
        }
        FinishCallBack();
    }

    /// <summary>
    /// 此方法用来获取当前的游戏类型
    /// </summary>
    /// <param name="data"></param>
    void ServerTime (object data) {
        // ServerTime is stored first because GetTimeSpan reads it.
        StaticInfo.ServerTime = ((NET_SERVERTIME)data).localTime;
        NetWorkTool.GetTimeSpan(ref koRaceLevel, out state, ref residueTime, StaticInfo.KoConfig.timeconfig);
        // While a window is pending or running, a one-second countdown starts and KoRace is
        // requested; otherwise the rank list is requested directly.
        if (state != GameStage.noDay && state != GameStage.end) {
            InvokeRepeating("UpdateTime", 0, 1);
            NetQueue.GetNetQueue(KoRace, ln =>
            {
                ln.KoRace(StaticInfo.Setting.Uid, koRaceLevel );
            });
        } else {
            NetQueue.GetNetQueue(RaceRank, ln =>
            {
                ln.RaceRank(StaticInfo.Setting.Uid, 0, koRaceLevel, 0, 49);
            });
        }
    }

    public void UpdateTime() {
        residueTime -= 1;
        // At 0 the countdown stops, and Init fetches the server time again, restarting the chain.
        if (residueTime <= 0) {
            CancelInvoke("UpdateTime");
            Init();
        }
    }

    public void KoRace(object data) {
        NET_KORACE koInit = (NET_KORACE)data;
        // An empty secret skips the parse and goes straight to the rank request.
        if(string.IsNullOrEmpty(koInit.secret)) {
            NetQueue.GetNetQueue(RaceRank, ln =>
            {
                ln.RaceRank(StaticInfo.Setting.Uid, 0, koRaceLevel, 0, 49);
            });
            return;
        }
        // The secret is '#'-separated with at least three integers: "2#1#3" gives currenBuy 1,
        // maxBuy 3 and residue 5+1-2 = 4. Fewer parts or non-numbers throw.
        string[] ks = koInit.secret.Split('#');
        currenBuy = int.Parse(ks[1]);
        maxBuy = int.Parse(ks[2]);
        residue = 5 + currenBuy - int.Parse(ks[0]);
        NetQueue.GetNetQueue(RaceRank, ln =>
        {
            ln.RaceRank(StaticInfo.Setting.Uid, 0, koRaceLevel, 0, 49);
        });
    }
    public override void Init() {
        // Starts the chain: ServerTime, then KoRace or RaceRank, ending in FinishCallBack from
        // RaceRank.
        NetQueue.GetNetQueue(ServerTime, ln =>
        {
            ln.ServerTime();
        });
    }
    public override void Start() {
        base.Start();
    }
}
