/*
 * Scrolls the manager's four QTE sprites upward each physics step while their flags are set. Each
 * sprite wraps back to y = -100 once it reaches 200, so every flagged sprite loops through the
 * same band at moveSpeed units per second.
 */
using UnityEngine;

public class GameInfoQTELogic : MonoBehaviour 
{
    public float moveSpeed;
    public GameInfoUIManage manage;

	void Start () 
    {
	
	}

	void FixedUpdate ()
    {
        if (manage.isUpQTE)
        {
            // The wrap test runs before the move, so a sprite can sit just past 200 for one step.
            // For example, at y 199 with moveSpeed 100 and a 0.02 s step it moves to 201, and on
            // the next step it resets to -100 and moves to -98.
            if (manage.upQTESp.transform.localPosition.y >= 200f)
            {
                manage.upQTESp.transform.localPosition = new Vector3(0, -100f, 0);
            }
            manage.upQTESp.transform.localPosition = manage.upQTESp.transform.localPosition + new Vector3(0, moveSpeed * Time.deltaTime, 0);
        }
        if (manage.isDownQTE)
        {
            if (manage.downQTESp.transform.localPosition.y >= 200f)
            {
                manage.downQTESp.transform.localPosition = new Vector3(0, -100f, 0);
            }
            manage.downQTESp.transform.localPosition = manage.downQTESp.transform.localPosition + new Vector3(0, moveSpeed * Time.deltaTime, 0);
        }
        if (manage.isLeftQTE)
        {
            if (manage.leftQTESp.transform.localPosition.y >= 200f)
            {
                manage.leftQTESp.transform.localPosition = new Vector3(0, -100f, 0);
            }
            manage.leftQTESp.transform.localPosition = manage.leftQTESp.transform.localPosition + new Vector3(0, moveSpeed * Time.deltaTime, 0);
        }
        if (manage.isRightQTE)
        {
            if (manage.rightQTESp.transform.localPosition.y >= 200f)
            {
                manage.rightQTESp.transform.localPosition = new Vector3(0, -100f, 0);
            }
            manage.rightQTESp.transform.localPosition = manage.rightQTESp.transform.localPosition + new Vector3(0, moveSpeed * Time.deltaTime, 0);
        }
	}
}
