/*
 * Fills the contest panel. UpdateMessage casts the game to PromotionGame and lets
 * NetWorkTool.IsGameState call one of the InterfaceGameState methods for its state. The running
 * and not-yet-started states both start a one-second countdown from residueTime, while the others
 * only set a fixed message.
 */
using UnityEngine;
//玩法界面
public class SelectMessage : MonoBehaviour ,InterfaceGameState
{
	public UILabel lblResidue;
	public UILabel lblStage;
	public UILabel lblTime;
	public UILabel lblScore;
	public UILabel lblRanking;
	public double time;

	public NetWorkGameBase gameBase;

	public string strTimeEnd;

	public void UpdateMessage(NetWorkGameBase nm)
	{

		// Throws InvalidCastException if nm is not a PromotionGame.
		gameBase = (PromotionGame)nm;
		NetWorkTool.IsGameState(gameBase.state,this);
	}

	void UpdateTime ()
	{
		// Decrements first, so with residueTime 60 the first tick already shows 59.
		time --;

		lblTime.text = "[ff3311]"+ NetWorkTool.ConvertSecond(time,CallBack) + strTimeEnd+ "[-]";
	}
	
	/// <summary>
	/// Cancels an Invoke named "CallBack" and stops the repeating UpdateTime timer.
	/// </summary>
	public void CallBack ()
	{
		CancelInvoke("CallBack");
		CancelInvoke("UpdateTime");
	}

	
	public void GameCenter (){
		strTimeEnd = "后结束";
		lblStage.text  = NetWorkGameBase.GetGameName() + "进行中";
		YESGame();
	}
	
	private void YESGame (){
		time = gameBase.residueTime;
		
		
		lblResidue.text = "剩余次数:" + NetWorkGameBase.residue.ToString();
		lblScore.text = gameBase.raceRank.rank.score+ "分";
		lblRanking.text = gameBase.raceRank.ranking.ToString();

		// Cancels any running timer first, so repeated calls do not stack two countdowns.
		CancelInvoke("UpdateTime");
		InvokeRepeating("UpdateTime", 0, 1);
		
	}
	
	public void GameOver (){
		lblTime.text = "今天比赛已结束";
	}
	
	public void NOGame (){
		lblTime.text = "今天没有比赛";
	}
	
	public void GameNOStart (){
		// strTimeEnd is set only in GameCenter, so this path keeps whatever it last held.
		lblStage.text = "距离" + NetWorkGameBase.GetGameName() + "开始";
		YESGame();
	}
	
}
