/*
 * Each frame, checks whether the bone animation P has stopped. Once it has, it shows the logos,
 * login window and background animation and hides the intro object, and it repeats this every
 * frame while the component stays active.
 */
using UnityEngine;

public class Animation_BegionCT : MonoBehaviour
{
    public GameObject beginAnimation;
	public SmoothMoves.BoneAnimation P;
    public GameObject ELogo;
    public GameObject Logo;
    public GameObject loginMainWindon;
    public GameObject BackgroudAnimation;
    private void Update()
    {
       
        if(!P.isPlaying)
        {
            finishAniamtion();
        }
    }
    private void finishAniamtion()
    {
        ELogo.SetActive(true);
        Logo.SetActive(true);
        loginMainWindon.SetActive(true);
        beginAnimation.SetActive(false);
        BackgroudAnimation.SetActive(true);
    }
}
