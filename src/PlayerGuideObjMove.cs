/*
 * Starts NGUI TweenPosition moves between the world positions of two transforms. UIObjMove tweens
 * a newly instantiated pointer object. SenceObjMove adds a tween to an existing object, sets its
 * delay and duration, and plays it forward.
 */
using UnityEngine;

public class PlayerGuideObjMove : MonoBehaviour {

    public void UIObjMove(Transform Ponint1, Transform Ponint2)
    {
        GameObject pointer = Instantiate(Resources.Load(string.Empty)) as GameObject;
        pointer.GetComponent<TweenPosition>().from = Ponint1.position;
        pointer.GetComponent<TweenPosition>().to = Ponint2.position;
        pointer.GetComponent<TweenPosition>().PlayForward();
    }
    public void SenceObjMove(GameObject SenceObj,Transform Ponint1,Transform Ponint2,float delayTime,float dutionTime)
    {
        SenceObj.AddComponent<TweenPosition>();
        SenceObj.GetComponent<TweenPosition>().delay=delayTime;
        SenceObj.GetComponent<TweenPosition>().duration = dutionTime;
        SenceObj.GetComponent<TweenPosition>().from = Ponint1.position;
        SenceObj.GetComponent<TweenPosition>().to = Ponint2.position;
        SenceObj.GetComponent<TweenPosition>().PlayForward();
    }
}
