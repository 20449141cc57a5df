/*
 * Boss health bar. Init stores the maximum and fills the bar, and SetBossHp sets the fill to hp
 * divided by max and the label to "hp/max". Example: max 200 and hp 50 give a fill of 0.25 and
 * "50/200".
 */
using UnityEngine;

public class UIBossHp : MonoBehaviour
{
    public UISprite SprProgress;
    public UILabel LabText;
    private double _maxHp;

    public UIBossHp()
    {
    }

    public void Init(double maxHp)
    {
        _maxHp = maxHp;
        SprProgress.fillAmount = 1;
        // {0} is used twice, so a fresh bar reads "max/max".
        LabText.text = string.Format("{0}/{0}", _maxHp.ToString());
    }

    public void SetBossHp(double hp)
    {
        float prg = (float)(hp / _maxHp);
        SprProgress.fillAmount = prg;
        LabText.text = string.Format("{0}/{1}", hp.ToString(), _maxHp.ToString());
    }

    public bool IsDead()
    {
        // Death is read from the bar fill rather than from a stored hp value.
        return SprProgress.fillAmount <= 0;
    }
}
