/*
 * Caches the playback state of the "E_car story" clip on Start so callers can switch it between
 * 10x speed and normal speed. AnimationFinish hands control to the player guide manager.
 */
using UnityEngine;

public class IntroAnimation : MonoBehaviour
{
    public Animation Intro_Animation;
    AnimationState AnimationState;
    // Use this for initialization
	void Start () 
    {
        AnimationState = Intro_Animation["E_car story"];
        print(AnimationState.length + "ss");
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
    public void AnimationSpeedUp()
    {
        AnimationState.speed = 10;
        
    }
    public void AnimationDefaultSpeed()
    {
        AnimationState.speed = 1;
        print("回复"+ AnimationState.speed);
    }
    public void AnimationFinish()
    {
        StaticInfo.playerguideManage.GuideSence();
    }
}
