/*
 * Shows and hides the in-game UI particle effects: item pickups, a full nitrogen gauge, the move
 * and fire buttons, hurt feedback, speed lines, QTE button presses and challenge events. Many
 * effects are switched through the first child of a holder object, and the rest by toggling the
 * holder itself. Before a button effect is turned on, it is moved to the button's position taken
 * from GameInfoUIManage, plus the offset between this object's camera and the manager's camera.
 * This keeps the effect lined up with its button although they are drawn by different cameras.
 * FalseAllEffect hides everything at once, and the other methods switch one effect each.
 */
using UnityEngine;
public class GameInfoUIEffect : MonoBehaviour
{
    /// <summary>
    /// Supplies the buttons, the UI camera and GamingProgress that are used for positioning and for
    /// the nitrogen check.
    /// </summary>
    public GameInfoUIManage infoUIManage;

    /// <summary>
    /// Its position minus infoUIManage.camera's position gives the offset that every button effect
    /// is shifted by.
    /// </summary>
    public GameObject camera;
    //取得道具的粒子
    public GameObject pickupHpEffect;
    public GameObject pickupNitrogenEffect;

    //氮气满的粒子
    public GameObject nitrogenFullEffect;

    //左右按钮
    public GameObject leftBtnEffect;
    public GameObject rightBtnEffect;

    //hp受击效果
    public GameObject hpHurtEffect;
    public GameObject hpHurtGlassEffect;

    //开火按钮
    public GameObject weaponBtnEffect1;
    public GameObject weaponBtnEffect2;

    public GameObject speedEffect;

    public GameObject QTEBtnStartEffect;

    public GameObject challengeEventEffect;

    public GameInfoUIEffect()
    {
    }

    /// <summary>
    /// Each slot is null-checked, so effects left unassigned in the inspector are skipped.
    /// Holder-style effects keep their holder active and only child 0 is turned off, while
    /// leftBtnEffect, rightBtnEffect, hpHurtEffect and speedEffect are turned off directly.
    /// hpHurtGlassEffect is left as it is.
    /// </summary>
    public void FalseAllEffect()
    {
        if (nitrogenFullEffect != null)
        {
            Transform tran = nitrogenFullEffect.transform.GetChild(0);
            if (tran != null)
            {
                tran.gameObject.SetActive(false);
            }
        }

        if (pickupNitrogenEffect != null)
        {
            Transform tran = pickupNitrogenEffect.transform.GetChild(0);
            if (tran != null)
            {
                tran.gameObject.SetActive(false);
            }
        }

        if (pickupHpEffect != null)
        {
            Transform tran = pickupHpEffect.transform.GetChild(0);
            if (tran != null)
            {
                tran.gameObject.SetActive(false);
            }
        }

        if (leftBtnEffect != null)
        {
            leftBtnEffect.SetActive(false);
        }

        if (rightBtnEffect != null)
        {
            rightBtnEffect.SetActive(false);
        }

        if (hpHurtEffect != null)
        {
            hpHurtEffect.SetActive(false);
        }

        if (weaponBtnEffect1 != null)
        {
            Transform tran = weaponBtnEffect1.transform.GetChild(0);
            if (tran != null)
            {
                tran.gameObject.SetActive(false);
            }
        }

        if (weaponBtnEffect2 != null)
        {
            Transform tran = weaponBtnEffect2.transform.GetChild(0);
            if (tran != null)
            {
                tran.gameObject.SetActive(false);
            }
        }

        if (speedEffect != null)
        {
            speedEffect.SetActive(false);
        }

        if (QTEBtnStartEffect != null)
        {
            Transform tran = QTEBtnStartEffect.transform.GetChild(0);
            if (tran != null)
            {
                tran.gameObject.SetActive(false);
            }
        }

        if (challengeEventEffect != null)
        {
            Transform tran = challengeEventEffect.transform.GetChild(0);
            if (tran != null)
            {
                tran.gameObject.SetActive(false);
            }
        }
    }

    void Start()
    {

    }

    void FixedUpdate()
    {

    }

    /// <summary>
    /// This method has no null check, unlike FalseAllEffect, so challengeEventEffect must be
    /// assigned before it is called.
    /// </summary>
    public void ActiveChallengeEventEffect(bool b)
    {
        Transform tran = challengeEventEffect.transform.GetChild(0);
        if (tran != null)
        {
            tran.gameObject.SetActive(b);
        }
    }

    public void OpenPickupNitrogenEffect()
    {
        Transform tran = pickupNitrogenEffect.transform.GetChild(0);
        if (tran != null)
        {
            tran.gameObject.SetActive(true);
        }
    }

    public void OpenPickupHpEffect()
    {
        Transform tran = pickupHpEffect.transform.GetChild(0);
        if (tran != null)
        {
            tran.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Toggles the holder itself rather than a child.
    /// </summary>
    public void ActiveGlassEffect(bool b)
    {
        hpHurtGlassEffect.SetActive(b);
    }

    public void ActiveSpeedEffect(bool b)
    {
        speedEffect.SetActive(b);
    }

    public void ActiveHpHurtEffect(bool b)
    {
        hpHurtEffect.SetActive(b);
    }

    public void ActiveDriftingSucceed(bool b)
    {
    }

    public void ActiveDriftinglost(bool b)
    {
    }

    //按钮点击时候的特效
    public void ActiveQTEBtnStart(bool b)
    {
        // Switches child 0 of the QTE start holder, which is the same child that FalseAllEffect
        // turns off.
        Transform tran = QTEBtnStartEffect.transform.GetChild(0);
        if (tran != null)
        {
            tran.gameObject.SetActive(b);
        }
    }

    //氮气满的粒子特效
    public void ActiveNitrogenParticleFull(bool active)
    {

        //执行激活粒子操作
        if (infoUIManage.GamingProgress.DanqiObj.activeSelf == true)
        {
            // This runs only while GamingProgress.DanqiObj is itself active. If DanqiObj is
            // inactive the call does nothing, even when asked to hide, and the particle keeps its
            // current state.
            Transform tran = nitrogenFullEffect.transform.GetChild(0);
            if (tran != null)
            {
                tran.gameObject.SetActive(active);
            }
        }
    }

    /// <summary>
    /// Example: camera at (10,0,0) and infoUIManage.camera at (0,0,0) give an offset of (10,0,0). A
    /// left button at (0.5,-0.8,0) then places the effect at (10.5,-0.8,0). moveBtn needs at least
    /// one entry.
    /// </summary>
    public void ActiveLeftBtnEffect(bool b)
    {
        //第三个全局照相机光偏差值
        Vector3 originalPos = camera.transform.position;
        Vector3 camPos = infoUIManage.camera.transform.position;
        // The offset is recomputed on every call, so camera moves made since the last call are
        // taken into account.
        Vector3 cameraOff = originalPos - camPos;

        leftBtnEffect.transform.position = infoUIManage.moveBtn[0].transform.position + cameraOff;
        leftBtnEffect.SetActive(b);
    }

    public void ActiveRightBtnEffect(bool b)
    {
        //第三个全局照相机光偏差值
        Vector3 originalPos = camera.transform.position;
        Vector3 camPos = infoUIManage.camera.transform.position;
        Vector3 cameraOff = originalPos - camPos;

        // Uses moveBtn[1], so the array needs at least two entries.
        rightBtnEffect.transform.position = infoUIManage.moveBtn[1].transform.position + cameraOff;
        rightBtnEffect.SetActive(b);
    }

    /// <summary>
    /// The effect is aligned with fireBtn1Parent, the rest spot that MoveFrieBtnLogic snaps
    /// fireBtn1 back to, rather than with the button itself. It is shown through child 0.
    /// </summary>
    public void ActiveWeaponBtnEffect1(bool b)
    {
        //第三个全局照相机光偏差值
        Vector3 originalPos = camera.transform.position;
        Vector3 camPos = infoUIManage.camera.transform.position;
        Vector3 cameraOff = originalPos - camPos;

        weaponBtnEffect1.transform.position = infoUIManage.fireBtn1Parent.transform.position + cameraOff;

        Transform tran = weaponBtnEffect1.transform.GetChild(0);
        if (tran != null)
        {
            tran.gameObject.SetActive(b);
        }
    }

    /// <summary>
    /// Same as the first fire-button effect, but aligned with fireBtn2Parent.
    /// </summary>
    public void ActiveWeaponBtnEffect2(bool b)
    {
        //第三个全局照相机光偏差值
        Vector3 originalPos = camera.transform.position;
        Vector3 camPos = infoUIManage.camera.transform.position;
        Vector3 cameraOff = originalPos - camPos;

        weaponBtnEffect2.transform.position = infoUIManage.fireBtn2Parent.transform.position + cameraOff;

        Transform tran = weaponBtnEffect2.transform.GetChild(0);
        if (tran != null)
        {
            tran.gameObject.SetActive(b);
        }
    }
}
