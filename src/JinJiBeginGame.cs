/*
 * Builds the match's player list from the stored random-opponent data, then asks the server to
 * begin a free-mode game at the current KoRaceLevel. isFinish goes true once the begin-game reply
 * has result 0, after the race secret is stored. A CMD_RANDOMUSER message reaching the callback
 * rebuilds the list and sends the begin request again.
 */
using System.Collections.Generic;

public class JinJiBeginGame
{

    public bool isFinish;

    public JinJiBeginGame()
    {
        isFinish = false;
        InitRandOmuser(StaticInfo.KoConfig.random);
    }


    /// <summary>
    /// 1V1游戏数据传送
    /// </summary>
    void InitRandOmuser(NET_RANDOMUSER data)
    {
        StaticInfo.PromotionEvent = StaticInfo.KoConfig.random;


        int carCount = StaticInfo.PromotionEvent.cars.Length;
        // In level 2 the player count comes from dice[0] instead of the length of cars, and
        // nicknames, uids and cars must each hold at least that many entries.
        if (StaticInfo.KoRaceLevel == 2)//4V4
        {
            carCount = StaticInfo.PromotionEvent.dice[0];
        }
        

        // The list is replaced rather than appended to, so each call leaves exactly carCount
        // players.
        StaticInfo.LeaguePlayerList = new List<LeagueRandPlayer>();
        StaticInfo.LeaguePlayerList.Clear();
        for (int i = 0; i < carCount; i++)
        {
            LeagueRandPlayer player = new LeagueRandPlayer();
            player.playerName = StaticInfo.PromotionEvent.nicknames[i];
            player.car = StaticInfo.PromotionEvent.cars[i];

            player.playerUid = StaticInfo.PromotionEvent.uids[i];
            player.loadingHeadIcon = LeagueRandPlayer.GetHeadIconName();
            StaticInfo.LeaguePlayerList.Add(player);
        }
        TheNet.CreateTheNet(OnRaceCallBack).BeginGame(StaticInfo.Setting.Uid, (int)GameType.Free, StaticInfo.KoRaceLevel);
        // Set after the request is issued, from the same stored event.
        StaticInfo.PromotionTypeID = StaticInfo.PromotionEvent.random;
    }


    /// <summary>
    /// 回调方法
    /// </summary>
    /// <param name="cmd"></param>
    /// <param name="code"></param>
    /// <param name="data"></param>
    void OnRaceCallBack(short cmd, NetState code, object data)
    {
        if (code == NetState.ConnectionSuccess)
        {
            NetworkMono.CloseWait();
            switch (cmd)
            {
                case CMD.CMD_RANDOMUSER://狂热赛事广播(服务器自动广播 客户端只接收不请求)
                    InitRandOmuser((NET_RANDOMUSER)data);
                    break;
                case CMD.CMD_BEGINGAME://赛车开始
                    NET_BEGINGAME game = (NET_BEGINGAME)data;
                    if (game.result == 0)
                    {
                        StaticInfo.RaceSecret = game.secret;
                        isFinish = true;
                    }
                   
                    break;

            }
        }
        else
        {
            // A failure only shows a message with no retry action, so isFinish stays false.
            NetworkMono.CloseWait();
            NetworkMono.Show("确定", "网络连接失败, 请稍候重新连接!", null);
        }
    }
}
