/*
 * Moves the object along its own forward axis by moveSpeed units on each physics step. moveType
 * picks a case in Start.
 */
using UnityEngine;

public class PropMoveMethod : MonoBehaviour {

    public enum PropMoveType
    {
        Money,Box
    }

    public PropMoveType moveType;
    private float moveSpeed;
    // Use this for initialization
    void Start () {
        switch (moveType)
        {
            case PropMoveType.Money:
                break;
            case PropMoveType.Box:
                break;
            default:
                break;
        }
	}
	
	void FixedUpdate () {
        transform.Translate(Vector3.forward * moveSpeed);
	}
}
