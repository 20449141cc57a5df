/*
 * Carries a prop's kind and addValue for other code to read. Its FixedUpdate only returns early
 * when no brain exists or the game is not running.
 */
using UnityEngine;

public class PropControl : MonoBehaviour {
    /// <summary>
    /// 0.生命值恢复 1.氮气值恢复
    /// </summary>
    public int propSignID;
    private Brain brain;
    public float addValue { get; set; }
    // Use this for initialization
    void Start () {
	}
		
	void FixedUpdate () {

        if (StaticInfo.brain==null)
        {
            return;
        }
        if (!StaticInfo.IsBeginOperationStatus || !StaticInfo.brain.isOperationGame)
        {
            return;
        }
    }
	
}
