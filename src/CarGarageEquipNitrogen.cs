/*
 * Drives one car's nitrogen display: an animator steered through the integer parameter "State",
 * plus three sets of effect instances, one set per nitrogen level. Nothing happens until the
 * assigned manager's canInitEquipID reaches 2. Then the effects are created from
 * GamePrefabsLoad.effectList and the component enters Show. Each physics tick advances a small
 * state machine: Show and Stop fall back to Wait, Open waits for the "A_D_01" clip to finish and
 * then shows the chosen level's set, and Close waits for "A_D_02" and then shows set 1. OpenEffect
 * starts an opening and also schedules CloseAllEffect 4.5 s later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarGarageEquipNitrogen : MonoBehaviour {
    //装备狀態
    public enum State
    {
        Wait,   //等待动作
        Show,   //刚创建的时候显示
        Stop,   //在机场停下的时候
        Open,//打开，第二和第三动画状态
        Close,//关闭，第一动画状态
    }
    public CarGarageEquipManage manage;
    /// <summary>
    /// lastState holds the state that was current before the most recent ChangeState call.
    /// OpenEffect reads it.
    /// </summary>
    public State curState { get; set; }
    private State lastState { get; set; }

    public bool is3And1Nitrogen;

    public Animator animatorCtrl;
    /// <summary>
    /// Set by OpenEffect. Only 1, 2 and 3 select a set to show when the Open state finishes.
    /// </summary>
    private int levelNitrogen;

    public GameObject[] nitrogen1MountPoint;
    public GameObject[] nitrogen2MountPoint;
    public GameObject[] nitrogen3MountPoint;

    /// <summary>
    /// Filled once by CreateNitrogenEffect, with instances parented to the matching mount points.
    /// The lists stay empty until initialization.
    /// </summary>
    private List<GameObject> nitrogen1;
    private List<GameObject> nitrogen2;
    private List<GameObject> nitrogen3;

    private float playNitrogenTime;

    private int count;

    private bool isInitFinish { get; set; }
    public void ResetPlayNitrogenTime()
    {
        playNitrogenTime = 0;
    }

	// Use this for initialization
	void Start () {
        nitrogen1 = new List<GameObject>();
        nitrogen2 = new List<GameObject>();
        nitrogen3 = new List<GameObject>();
        isInitFinish = false;
        GetAnimatorInChild();
	}

	void FixedUpdate () {
        // manage is not looked up here, so without an assigned manager this component never
        // initializes.
        if (manage == null)
        {
            return;
        }
        if (isInitFinish == false && manage.canInitEquipID >= 2)
        {
            // Initialization and the first state step happen in the same tick. The switch below
            // sees Show and moves to Wait at once, which leaves lastState equal to Show.
            ChangeState(State.Show);

            CreateNitrogenEffect();

            isInitFinish = true;
        }

        if (!isInitFinish)
        {
            return;
        }

        switch (curState)
        {
            case State.Wait:
                break;

            case State.Show:
                ChangeState(State.Wait);
                break;

            case State.Stop:
                ChangeState(State.Wait);
                break;

            case State.Open:
                // The three branches wait on the same A_D_01 clip and differ only in the set they
                // show. For example, level 2 shows only the nitrogen2 instances once that clip has
                // completed one play.
                if (levelNitrogen == 1)
                {
                    if (IsPlayEnd("A_D_01"))
                    {
                        SetActiveNitrogen(true, false, false);
                        ChangeState(State.Wait);
                    }
                }
                else if (levelNitrogen == 2)
                {
                    if (IsPlayEnd("A_D_01"))
                    {
                        SetActiveNitrogen(false, true, false);
                        ChangeState(State.Wait);
                    }

                }
                else if (levelNitrogen == 3)
                {
                    if (IsPlayEnd("A_D_01"))
                    {
                        SetActiveNitrogen(false, false, true);
                        ChangeState(State.Wait);
                    }
                }

                break;

            case State.Close:
                // After A_D_02 completes, set 1 is shown and the state goes to Stop, which the
                // next tick turns into Wait.
                if (IsPlayEnd("A_D_02"))
                {
                    SetActiveNitrogen(true, false, false);
                    ChangeState(State.Stop);
                }

                break;
        }
	}

    public void ChangeState(State s)
    {
        // The animator is also looked up here, besides in Start, so calls that arrive before Start
        // still use a child Animator if one exists.
        GetAnimatorInChild();
        lastState = curState;
        curState = s;
        // Wait writes no parameter, so the animator keeps the last value written. For example,
        // after Show (0) it stays at 0.
        switch (curState)
        {
            case State.Show:
                animatorCtrl.SetInteger("State", 0);
                break;

            case State.Stop:
                animatorCtrl.SetInteger("State", 1);
                break;

            case State.Open:
                animatorCtrl.SetInteger("State", 2);
                break;

            case State.Close:
                animatorCtrl.SetInteger("State", 3);
                break;
        }
    }

    void GetAnimatorInChild()
    {
        if (animatorCtrl == null)
        {
            animatorCtrl = GetComponentInChildren<Animator>();
        }
    }

    private void CreateNitrogenEffect()
    {
        // Each instance is first parented to its mount point and then given the point's world
        // position and rotation, so it sits exactly on that point.
        for (int i1 = 0; i1 < nitrogen1MountPoint.Length; i1++)
        {
            GameObject obj = Instantiate(GamePrefabsLoad.effectList["Nitrogen1Ing"]) as GameObject;
            obj.transform.parent = nitrogen1MountPoint[i1].transform;
            obj.transform.position = nitrogen1MountPoint[i1].transform.position;
            obj.transform.eulerAngles = nitrogen1MountPoint[i1].transform.eulerAngles;
            nitrogen1.Add(obj);
        }
        for (int i2 = 0; i2 < nitrogen2MountPoint.Length; i2++)
        {
            GameObject obj = Instantiate(GamePrefabsLoad.effectList["Nitrogen2Ing"]) as GameObject;
            obj.transform.parent = nitrogen2MountPoint[i2].transform;
            obj.transform.position = nitrogen2MountPoint[i2].transform.position;
            obj.transform.eulerAngles = nitrogen2MountPoint[i2].transform.eulerAngles;
            nitrogen2.Add(obj);
        }

        int up=0;
        if (is3And1Nitrogen)
        {
            up = nitrogen3MountPoint.Length + nitrogen1MountPoint.Length;
        }
        else
        {
            up = nitrogen3MountPoint.Length;
        }
        for (int i3 = 0; i3 < up; i3++)
        {
            if (i3 < nitrogen3MountPoint.Length)
            {
                GameObject obj = Instantiate(GamePrefabsLoad.effectList["Nitrogen3Ing"]) as GameObject;
                obj.transform.parent = nitrogen3MountPoint[i3].transform;
                obj.transform.position = nitrogen3MountPoint[i3].transform.position;
                obj.transform.eulerAngles = nitrogen3MountPoint[i3].transform.eulerAngles;
                nitrogen3.Add(obj);
            }
        }
    }

    public void OpenEffect(int level)
    {
        // Returns without doing anything when the previous state was Show. After initialization,
        // or after CloseAllEffect, the automatic Show-to-Wait step makes this true. An opening
        // therefore needs another transition first, such as Stop from the manager's In command.
        if (lastState == CarGarageEquipNitrogen.State.Show)
        {
            return;
        }
        // Every call schedules its own close 4.5 s later, and earlier schedules keep running. So
        // two calls 1 s apart close the effects 4.5 s after the first call.
        StartCoroutine(ICloseEffect(4.5f));

        levelNitrogen = level;
        switch (levelNitrogen)
        {
            case 1:
                // All sets stay hidden while the opening animation (State 2) plays. The Open
                // branch in FixedUpdate shows this level's set afterwards.
                SetActiveNitrogen(false, false, false);
                ChangeState(State.Open);
                break;

            case 2:
                SetActiveNitrogen(false, false, false);
                ChangeState(State.Open);
                break;

            case 3:
                SetActiveNitrogen(false, false, false);
                ChangeState(State.Open);
                break;
        }
    }

    IEnumerator ICloseEffect(float time)
    {
        yield return new WaitForSeconds(time);
        CloseAllEffect();
    }

    private void SetActiveNitrogen(bool b1, bool b2, bool b3)
    {
        if (nitrogen1 != null)
        {
            for (int i1 = 0; i1 < nitrogen1.Count; i1++)
            {
                if (nitrogen1[i1] != null)
                {
                    nitrogen1[i1].SetActive(b1);
                }
            }
        }
        if (nitrogen2 != null)
        {
            for (int i2 = 0; i2 < nitrogen2.Count; i2++)
            {
                if (nitrogen2[i2] != null)
                {
                    nitrogen2[i2].SetActive(b2);
                }
            }
        }
        if (nitrogen3 != null)
        {
            for (int i3 = 0; i3 < nitrogen3.Count; i3++)
            {
                if (nitrogen3[i3] != null)
                {
                    nitrogen3[i3].SetActive(b3);
                }
            }
        }
    }

    public void CloseAllEffect()
    {
        // Hides every set and returns to Show, which the next tick turns into Wait.
        SetActiveNitrogen(false, false, false);
        ChangeState(State.Show);
    }

    public bool IsPlayEnd(string aniName)
    {
        // normalizedTime counts plays of the current layer-0 state, so 1.0 means one full play.
        // The name must match the full path, for example "Base Layer.A_D_01".
        if (animatorCtrl.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
        {
            if (animatorCtrl.GetCurrentAnimatorStateInfo(0).IsName("Base Layer." + aniName))
            {
                return true;
            }
        }
        return false;
    }
}
