/*
 * Manages the visual effects of one car. Effect prefabs are taken from the GamePrefabsLoad
 * dictionaries (equipList, effectList, challengeList), instantiated the first time they are
 * needed, parented to mount points on the car, and later turned on and off with SetActive instead
 * of being created again. Most public methods return early while the static isOpenEffect flag is
 * false, so that one flag silences effects for every car. Several prefabs are requested through
 * GamePrefabsLoad.LoadAllPrefabs and only instantiated in its callback. FixedUpdate keeps the
 * jump-dynamite bomb and the airplane range objects following the car on each physics step.
 * SetAccelerationLevel must be called before OpenNitrogen or CloseNitrogen, because they pick
 * which nitrogen effect to drive from that level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 特效引用,放在主车身gameObject上
/// </summary>
public class CarEffect : MonoBehaviour {
	/// <summary>
	/// Being static, one assignment changes every CarEffect instance; while it is false the Close
	/// methods also return early, so effects that are already active stay active.
	/// </summary>
	public static bool isOpenEffect = true;//是否开儿特效,要配车载入完成之后才修改该bool值

	/// <summary>
	/// 所属车辆的控制
	/// </summary>
	public CarControl carControl { get; set; }

	/// <summary>
	/// speedline的父物体
	/// </summary>
	public GameObject[] SpeedLines { get; set; }

	/// <summary>
	/// Parent for the flame, thief and spark current effects, and the position used for the bomb
	/// effect.
	/// </summary>
	public GameObject carBody;
	private GameObject airflow;//尾部的气流
	public NitrogenEffect nitrogenEffect1;//氮气喷射效果1
	public NitrogenEffect nitrogenEffect2;//氮气喷射效果2
	public NitrogenEffect nitrogenEffect3;//氮气喷射效果3
	/// <summary>
	/// 0 means no boost; 1, 2 and 3 select nitrogenEffect1 to 3, and any other value makes
	/// OpenNitrogen and CloseNitrogen do nothing.
	/// </summary>
	private int accelerationLevel;//加速等级
	private GameObject driftingSucceed;//漂移成功效果
	public GameObject highSpeedLineMountPoint;
	private GameObject highSpeedLine;//高速加速的线

	public GameObject[] wheelSparkMountPoint;
	/// <summary>
	/// Stays null until the first OpenWheelSpark call, then holds one instance per mount point with
	/// the same indices.
	/// </summary>
	private GameObject[] wheelSpark;//漂移火花
	/// <summary>
	/// Each mount point holds a pre-placed spark as child 0, and CreateSpark reuses those children
	/// instead of instantiating new ones.
	/// </summary>
	public GameObject[] sparks;//道具,与石头等碰撞产生的火花
	private GameObject guidedMissileEffect;//导弹特效

	/// <summary>
	/// 金币冒出来的位置
	/// </summary>
	public GameObject coinFlickerMountPoint;

	public GameObject P_MiddleM;
	
	private GameObject curShockWaveObj;//冲撞道具效果
	private GameObject curCoinFlicker;

	//消耗物的特效
	private GameObject curNitrogenFlicker;
	/// <summary>
	/// Kept with its object so a reused flicker can be reset without another GetComponent call.
	/// </summary>
	private ActiveFalseEffect nitrogenFlickerEffect;
	private GameObject curBoxFlicker;
	private ActiveFalseEffect boxFlickerEffect;
	private GameObject curHpFlicker;
	private ActiveFalseEffect hpFlickerEffect;
	
	private GameObject curAirplaneWing;//飞机翅膀-挑战场景某个特殊关卡
	private GameObject curAirplaneRange1;//飞机翅膀范围1-挑战场景某个特殊关卡
	private GameObject curAirplaneRange2;//飞机翅膀范围2-挑战场景某个特殊关卡
	/// <summary>
	/// Gates the per-step repositioning in AirplaneRangeEffectLogic.
	/// </summary>
	private bool isExecuteAirplaneRange;//飞机翅膀范围执行开关-挑战场景某个特殊关卡

	private GameObject superBuffTip;
	private GameObject ghostBuffTip;
	private GameObject roadKingBuffTip;

	private GameObject blastingGroundEffect;//炸场道具的爆炸地面效果
	private GameObject sparkCurrentEffect;
	private static GamePrefabsLoad.LoadCallBack acn;
	/// <summary>
	/// Starts true and is cleared on the first CreateSparkCurrentEffect call, so the prefab load is
	/// requested only once.
	/// </summary>
	private bool isCreateSparkCurrentEffect = true;//是否已经创建闪电光效果
	
	/// <summary>
	/// The empty callback only loads the prefab, so that CreateShockWave, which reads challengeList
	/// directly, can find it.
	/// </summary>
	void Start () {
		//提前载入一些道具的预设体
		GamePrefabsLoad.LoadAllPrefabs(this, new string[] {"PlayerShockWave"}, GamePrefabsLoad.LoadPrefabsType.Challenge, () => {
		});
	}

	void FixedUpdate()
	{
		JumpDynamiteBombEffectLogic();
		AirplaneRangeEffectLogic();
	}
	
	/// <summary>
	/// Called from outside rather than by Unity. While any acceleration level is set, it calls
	/// LogicEnd on each nitrogen effect that exists, not only the one for the current level.
	/// </summary>
	public void EffectUpdate()
	{
		if(!isOpenEffect) return;
		if(accelerationLevel != 0)//加速的氮气效果
		{
			if(nitrogenEffect1 != null)
			{
				nitrogenEffect1.LogicEnd();
			}
			if(nitrogenEffect2 != null)
			{
				nitrogenEffect2.LogicEnd();
			}
			if(nitrogenEffect3 != null)
			{
				nitrogenEffect3.LogicEnd();
			}
		}
	}
	
	/// <summary>
	/// True only when carControl is assigned and is the player; the airflow methods use it so that
	/// only the player's car shows airflow.
	/// </summary>
	private bool IsUsePlayer()
	{
		if (carControl != null && carControl.carType == CarControl.CarType.Player)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 设置SpeedLine的位置
	/// </summary>
	public void SetSpeedLinesPos(ChangeSpeedLinesType type)
	{
		// Worked values: MoveLeft puts child 0 at world x -1, MoveRight puts child 1 at x -3, and
		// Middle puts child 0 at -9.5 and child 1 at 9.5.
		switch (type)
		{
			case ChangeSpeedLinesType.MoveLeft:
				GetSpeedLineChildPos(-1, 0);//向左移
				break;
			case ChangeSpeedLinesType.MoveRight:
				GetSpeedLineChildPos(-3, 1);//向右移
				break;
			case ChangeSpeedLinesType.Middle:
				GetSpeedLineChildPos(9.5f, 2);
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// 获取speedline子物体的位置
	/// </summary>
	private void GetSpeedLineChildPos(float x, int posID)
	{
		for (int i = 0; i < SpeedLines.Length; i++)
		{
			for (int j = 0; j < SpeedLines[i].transform.childCount; j++)
			{
				// The y and z of both children are taken from child 0, and x is written as a world
				// coordinate, not as an offset from the car.
				Vector3 pos = SpeedLines[i].transform.GetChild(0).position;
				switch (posID)
				{
					case 0:
						SpeedLines[i].transform.GetChild(0).position = new Vector3(x, pos.y, pos.z);
						break;
					case 1:
						SpeedLines[i].transform.GetChild(1).position = new Vector3(x, pos.y, pos.z);
						break;
					case 2:
						// Middle mirrors one value: with x = 9.5, child 0 goes to -9.5 and child 1
						// to 9.5.
						SpeedLines[i].transform.GetChild(0).position = new Vector3(-x, pos.y, pos.z);
						SpeedLines[i].transform.GetChild(1).position = new Vector3(x, pos.y, pos.z);
						break;
					default:
						break;
				}
				
			}
		}
	}

	/// <summary>
	/// 创建冲击波特效
	/// </summary>
	public void CreateShockWave()
	{
		// Only the first call creates the shock wave, placed 0.6 units below P_MiddleM; later
		// calls just reactivate it where it sits under its parent.
		if (curShockWaveObj == null)
		{
			curShockWaveObj = Instantiate(GamePrefabsLoad.challengeList["PlayerShockWave"]) as GameObject;
			curShockWaveObj.transform.parent = P_MiddleM.transform;
			curShockWaveObj.transform.position = P_MiddleM.transform.position + new Vector3(0, -0.6f, 0);
			curShockWaveObj.transform.eulerAngles = Vector3.one;
		}  else {
			curShockWaveObj.SetActive(true);
		}
	}

	/// <summary>
	/// 撞到石头的效果
	/// </summary>
	public GameObject CreateSpark()
	{
		// Returns the first mount point's child 0 that is inactive, after activating it. It
		// returns null when effects are off or when every spark is still active, so an active
		// spark is not picked again until it is deactivated.
		if(!isOpenEffect) return null;
		for (int i = 0; i < sparks.Length; i++)
		{
			if (sparks[i] != null && sparks[i].transform.childCount > 0)//挂载点存在并有子物体
			{
				Transform tran = sparks[i].transform.GetChild(0);
				if (tran != null)
				{
					GameObject spark = tran.gameObject;
					if (!spark.activeInHierarchy)
					{
						spark.SetActive(true);
						return spark;
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// 播放漂移成功粒子
	/// </summary>
	/// <param name="b"></param>
	public void OpenDriftingSucceed(bool b)
	{
	}

	/// <summary>
	/// 打开漂移粒子
	/// </summary>
	public void OpenWheelSpark()
	{
		if(!isOpenEffect) return;
		// The first call creates one WheelSpark per mount point, matching each mount point's
		// position and rotation, and later calls reactivate them all. With an empty mount point
		// array, wheelSpark stays null and nothing happens.
		if (wheelSpark == null && wheelSparkMountPoint.Length > 0)
		{
			wheelSpark = new GameObject[wheelSparkMountPoint.Length];
			for (int i = 0; i < wheelSparkMountPoint.Length; i++)
			{
				wheelSpark[i] = Instantiate(GamePrefabsLoad.equipList["WheelSpark"]) as GameObject;
				wheelSpark[i].transform.parent = wheelSparkMountPoint[i].transform;
				wheelSpark[i].transform.position = wheelSparkMountPoint[i].transform.position;
				wheelSpark[i].transform.eulerAngles = wheelSparkMountPoint[i].transform.eulerAngles;
			}
		} else {
			if (wheelSpark != null)
			{
				for (int i = 0; i < wheelSpark.Length; i++)
				{
					wheelSpark[i].SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// 关闭漂移粒子
	/// </summary>
	public void CloseWheelSpark()
	{
		if(!isOpenEffect) return;
		if (wheelSpark != null)
		{
			for (int i = 0; i < wheelSpark.Length; i++)
			{
				wheelSpark[i].SetActive(false);
			}	
		}
	}

	/// <summary>
	/// 打开导弹粒子
	/// </summary>
	public void OpenGuidedMissileEffect()
	{
		if(!isOpenEffect) return;
		// Created once under P_MiddleM, then activated on every call, including the call that
		// creates it.
		if (guidedMissileEffect == null)
		{
			guidedMissileEffect = Instantiate(GamePrefabsLoad.equipList["GuidedMissileEffect"]) as GameObject;
			guidedMissileEffect.transform.parent = P_MiddleM.transform;
			guidedMissileEffect.transform.position = P_MiddleM.transform.position;
			guidedMissileEffect.transform.eulerAngles = P_MiddleM.transform.eulerAngles;
		}
		if (guidedMissileEffect != null)
		{
			guidedMissileEffect.SetActive(true);
		}
	}

	/// <summary>
	/// 关闭导弹粒子
	/// </summary>
	public void CloseGuidedMissileEffect()
	{
		if(!isOpenEffect) return;
		if (guidedMissileEffect != null)
		{
			guidedMissileEffect.SetActive(false);
		}
	}

	/// <summary>
	/// 加速时播放的速度线
	/// </summary>
	public void OpenHighSpeedLine(bool b)
	{
		if(!isOpenEffect) return;
		// Without a mount point the method does nothing. With one, the first call instantiates the
		// line even when b is false and then hides it straight away.
		if(highSpeedLineMountPoint == null) return;
		if (highSpeedLine == null)
		{
			highSpeedLine = Instantiate(GamePrefabsLoad.equipList["SpeedLineEffect"]) as GameObject;
			highSpeedLine.transform.parent = highSpeedLineMountPoint.transform;
			highSpeedLine.transform.position = highSpeedLineMountPoint.transform.position;
			highSpeedLine.transform.eulerAngles = highSpeedLineMountPoint.transform.eulerAngles;
		}

		if (highSpeedLine != null)
		{
			highSpeedLine.SetActive(b);
		}
	}

	/// <summary>
	/// 金币增加时播放特效
	/// </summary>
	public void CreateCoinFlicker()
	{
		if(!isOpenEffect) return;
		// The flicker is made once and reused only when it is inactive, so calls made while it is
		// still showing are ignored instead of restarting it. Position is set before parenting, so
		// the flicker keeps the mount point's world position.
		if (curCoinFlicker == null)
		{
			curCoinFlicker = Instantiate(GamePrefabsLoad.effectList["E_Coin_Flicker"]) as GameObject;
			curCoinFlicker.transform.position = coinFlickerMountPoint.transform.position;
			curCoinFlicker.transform.parent = coinFlickerMountPoint.transform;
			curCoinFlicker.transform.localEulerAngles = new Vector3(0, 0, 0);
		} else if (!curCoinFlicker.activeInHierarchy) {
			curCoinFlicker.SetActive(true);
			curCoinFlicker.transform.position = coinFlickerMountPoint.transform.position;
			curCoinFlicker.transform.parent = coinFlickerMountPoint.transform;
			curCoinFlicker.transform.localEulerAngles = new Vector3(0, 0, 0);
		}
	}

	/// <summary>
	/// 氮气效果
	/// </summary>
	public void CreateNitrogenFlicker()
	{
		if (!isOpenEffect) return;
		// Placed at the car's own position but parented to the coin mount point.
		if (curNitrogenFlicker == null)
		{
			curNitrogenFlicker = Instantiate(GamePrefabsLoad.effectList["E_D_Nitrogen"]) as GameObject;
			nitrogenFlickerEffect = curNitrogenFlicker.GetComponent<ActiveFalseEffect>();
			curNitrogenFlicker.transform.position = transform.position;
			curNitrogenFlicker.transform.parent = coinFlickerMountPoint.transform;
			curNitrogenFlicker.transform.localEulerAngles = new Vector3(0, 0, 0);
		} else if (!curNitrogenFlicker.activeInHierarchy) {
			nitrogenFlickerEffect.ResetTime();
			curNitrogenFlicker.SetActive(true);
			curNitrogenFlicker.transform.position = transform.position;
			curNitrogenFlicker.transform.parent = coinFlickerMountPoint.transform;
			curNitrogenFlicker.transform.localEulerAngles = new Vector3(0, 0, 0);
		}
	}

	/// <summary>
	/// 创建护罩的效果
	/// </summary>
	public void CreateBoxFlicker()
	{
		if (!isOpenEffect) return;
		if (curBoxFlicker == null)
		{
			curBoxFlicker = Instantiate(GamePrefabsLoad.effectList["E_D_Box"]) as GameObject;
			boxFlickerEffect = curBoxFlicker.GetComponent<ActiveFalseEffect>();
			curBoxFlicker.transform.position = coinFlickerMountPoint.transform.position;
			curBoxFlicker.transform.parent = coinFlickerMountPoint.transform;
			curBoxFlicker.transform.localEulerAngles = new Vector3(0, 0, 0);
		} else if (!curBoxFlicker.activeInHierarchy) {
			boxFlickerEffect.ResetTime();
			curBoxFlicker.SetActive(true);
			curBoxFlicker.transform.position = coinFlickerMountPoint.transform.position;
			curBoxFlicker.transform.parent = coinFlickerMountPoint.transform;
			curBoxFlicker.transform.localEulerAngles = new Vector3(0, 0, 0);
		}
	}

	/// <summary>
	/// 创建血燃料物的效果
	/// </summary>
	public void CreateHpFlicker()
	{
		if (!isOpenEffect) return;
		if (curHpFlicker == null)
		{
			curHpFlicker = Instantiate(GamePrefabsLoad.effectList["E_D_HpFlicker"]) as GameObject;
			hpFlickerEffect = curHpFlicker.GetComponent<ActiveFalseEffect>();
			curHpFlicker.transform.position = transform.position;
			curHpFlicker.transform.parent = coinFlickerMountPoint.transform;
			curHpFlicker.transform.localEulerAngles = new Vector3(0, 0, 0);
		} else if (!curHpFlicker.activeInHierarchy) {
			hpFlickerEffect.ResetTime();
			curHpFlicker.SetActive(true);
			curHpFlicker.transform.position = transform.position;
			curHpFlicker.transform.parent = coinFlickerMountPoint.transform;
			curHpFlicker.transform.localEulerAngles = new Vector3(0, 0, 0);
		}
	}
	
	/// <summary>
	/// 播放爆炸效果
	/// </summary>
	public void OpenBombEffect()
	{
		// Delegates to StaticInfo.brain, at the car body's position with unit scale.
		if(!isOpenEffect) return;
		//创建爆炸特效
		StaticInfo.brain.CreateBigBombEffect(carBody.transform.position, Vector3.one, null);
	}

	/// <summary>
	/// 创建燃火点燃效果
	/// </summary>
	public void CreateFlameEffect()
	{
		// Not gated by isOpenEffect and not cached, so each call adds another flame instance under
		// carBody.
		GameObject obj =  Instantiate(GamePrefabsLoad.effectList["FlameEffect"]) as GameObject;
		obj.transform.position = carBody.transform.position;
		obj.transform.parent = carBody.transform;
	}

	/// <summary>
	/// 设置加速等级
	/// </summary>
	public void SetAccelerationLevel(int level)
	{
		// Stored without checks; only 1 to 3 have any effect in OpenNitrogen and CloseNitrogen.
		accelerationLevel = level;
	}
	
	/// <summary>
	/// 打开氮气
	/// </summary>
	public void OpenNitrogen()
	{
		if(!isOpenEffect) return;
		// Moving up a level hands the visual over: level 2 closes effect 1 before opening effect
		// 2, and level 3 closes effect 2 before opening effect 3. The null check covers only the
		// effect being opened.
		if(accelerationLevel == 1)
		{
			if(nitrogenEffect1 == null) return;
			nitrogenEffect1.OpenNitrogenIng();
		} else if(accelerationLevel == 2)
		{
			if(nitrogenEffect2 == null) return;
			nitrogenEffect1.CloseNitrogenIng();
			nitrogenEffect2.OpenNitrogenIng();
		} else if(accelerationLevel == 3)
		{
			if(nitrogenEffect3 == null) return;
			nitrogenEffect2.CloseNitrogenIng();
			nitrogenEffect3.OpenNitrogenIng();
		}
	}

	/// <summary>
	/// 打开气流
	/// </summary>
	public void OpenAirflow()
	{
		// The player check comes before the isOpenEffect check, so non-player cars return here
		// whatever the flag is.
		if (!IsUsePlayer()) return;
		if(!isOpenEffect) return;
		if(coinFlickerMountPoint == null) return;
		if (airflow == null)
		{
			airflow = Instantiate(GamePrefabsLoad.equipList["Airflow"]) as GameObject;
			airflow.transform.parent = coinFlickerMountPoint.transform;
			airflow.transform.position = coinFlickerMountPoint.transform.position;
			airflow.transform.eulerAngles = coinFlickerMountPoint.transform.eulerAngles;
		}
		
		if (airflow != null)
		{
			airflow.SetActive(true);
		}
	}

	/// <summary>
	/// 关闭气流
	/// </summary>
	public void CloseAirflow()
	{
		if (!IsUsePlayer()) return;
		if(!isOpenEffect) return;
		if (airflow != null)
		{
			airflow.SetActive(false);
		}
	}
	
	/// <summary>
	/// 关闭氮气
	/// </summary>
	public void CloseNitrogen()
	{
		if(!isOpenEffect) return;
		// Only the current level's effect is closed and has its start flag cleared; lower levels
		// were already closed by OpenNitrogen as the level rose.
		if(accelerationLevel == 1)
		{
			if(nitrogenEffect1 == null) return;
			nitrogenEffect1.CloseNitrogenIng();
			nitrogenEffect1.SetIsNitrogenStart(false);
		} else if(accelerationLevel == 2)
		{
			if(nitrogenEffect2 == null) return;
			nitrogenEffect2.CloseNitrogenIng();
			nitrogenEffect2.SetIsNitrogenStart(false);
		} else if(accelerationLevel == 3)
		{
			if(nitrogenEffect3 == null) return;
			nitrogenEffect3.CloseNitrogenIng();
			nitrogenEffect3.SetIsNitrogenStart(false);
		}
	}

	/// <summary>
	/// 创建盗贼效果
	/// </summary>
	public void CreateThiefEffect(Vector3 pos)
	{
		if(!isOpenEffect) return;
		// A new instance is made on each call; it is placed at pos in world space and then
		// parented, so it keeps that world position while following the car body.
		GameObject tmep =  Instantiate(GamePrefabsLoad.effectList["ThiefEffect"]) as GameObject;
		tmep.transform.transform.position = pos;
		tmep.transform.parent = carBody.transform;
	}

	/// <summary>
	/// 用超级道具保护汽车
	/// </summary>
	/// <returns></returns>
	public GameObject CreateSuperEffect(GameObject obj)
	{
		// Not gated by isOpenEffect; each call makes a new instance and returns it, so the caller
		// holds the only reference to it.
		GameObject tmep =  Instantiate(GamePrefabsLoad.effectList["SuperEffect"]) as GameObject;
		tmep.transform.parent = coinFlickerMountPoint.transform;
		tmep.transform.position = coinFlickerMountPoint.transform.position;
		tmep.transform.eulerAngles = coinFlickerMountPoint.transform.eulerAngles;
		return tmep;
	}

	/// <summary>
	/// 激活飞机翅膀效果--挑战场景某个特殊关卡
	/// </summary>
	public void ActiveAirplaneWingEffect(bool b)
	{
		// The wing is created once, turned to the car model's yaw and placed 0.1 units above the
		// car; the range objects are switched before the wing itself.
		if (curAirplaneWing == null)
		{
			curAirplaneWing = Instantiate(GamePrefabsLoad.challengeList["AirplaneWing"]) as GameObject;
			curAirplaneWing.transform.parent = P_MiddleM.transform;
			curAirplaneWing.transform.eulerAngles = new Vector3(0, carControl.carModel.transform.eulerAngles.y, 0);
			curAirplaneWing.transform.position = gameObject.transform.position + new Vector3(0, 0.1f, 0);
		}
		ActiveAirplaneRangeEffect(b);
		curAirplaneWing.SetActive(b);
	}

	/// <summary>
	/// 激活飞机翅膀范围效果--挑战场景某个特殊关卡
	/// </summary>
	private void ActiveAirplaneRangeEffect(bool b)
	{
		// The flag is set first, so FixedUpdate starts or stops moving the ranges as soon as this
		// call changes it. Both ranges are created together, so range 2 exists whenever range 1
		// does.
		isExecuteAirplaneRange = b;
		if (curAirplaneRange1 == null)
		{
			Vector3 carPos = gameObject.transform.position;
			curAirplaneRange1 = Instantiate(GamePrefabsLoad.challengeList["AirplaneRange1"]) as GameObject;
			curAirplaneRange1.transform.eulerAngles = new Vector3(0, carControl.carModel.transform.eulerAngles.y, 0);
			curAirplaneRange1.transform.position = carPos;

			curAirplaneRange2 = Instantiate(GamePrefabsLoad.challengeList["AirplaneRange2"]) as GameObject;
			curAirplaneRange2.transform.eulerAngles = new Vector3(0, 0, 0);
			// At creation range 2 sits on the ground plane (y 0), 50 units ahead along world z,
			// without rotation.
			curAirplaneRange2.transform.position = new Vector3(carPos.x, 0, carPos.z + 50);
		}
		curAirplaneRange1.SetActive(b);
		curAirplaneRange2.SetActive(b);
	}

	/// <summary>
	/// 飞机翅膀放射范围逻辑
	/// </summary>
	private void AirplaneRangeEffectLogic()
	{
		// Each physics step, range 1 follows the car's position and yaw, and range 2 is moved to
		// ground level 100 units ahead on world z; for example, a car at (3, 2, 40) puts range 2
		// at (3, 0, 140).
		if (isExecuteAirplaneRange && curAirplaneRange1 != null)
		{
			Vector3 carPos = gameObject.transform.position;
			curAirplaneRange1.transform.eulerAngles = new Vector3(0, carControl.carModel.transform.eulerAngles.y, 0);
			curAirplaneRange1.transform.position = carPos;

			curAirplaneRange2.transform.eulerAngles = new Vector3(0, 0, 0);
			curAirplaneRange2.transform.position = new Vector3(carPos.x, 0, carPos.z + 100);
		}
	}

	/// <summary>
	/// 创建buff提示效果
	/// </summary>
	public void CreateBuffTipEffect(BuffTipEffect type, GameObject mountPoint)
	{
		// Each tip is instantiated once inside its load callback and then reactivated on later
		// calls. Its height is the car's y plus the mount point's y plus 1: a car at y 0.5 with
		// its mount point at y 1.5 gives y 3. Only the mount point passed on the first call is
		// used as the parent.
		switch (type)
		{
			case BuffTipEffect.Super:
				GamePrefabsLoad.LoadAllPrefabs(this, new string[] {"SuperTipEffect"}, GamePrefabsLoad.LoadPrefabsType.Effect, () => {
					if (superBuffTip == null)
					{
						superBuffTip = Instantiate(GamePrefabsLoad.effectList["SuperTipEffect"]) as GameObject;
						superBuffTip.transform.parent = mountPoint.transform;
						superBuffTip.transform.position = transform.position + new Vector3(0, mountPoint.transform.position.y + 1, 0);
					}
					superBuffTip.SetActive(true);
				});
				break;
			case BuffTipEffect.Ghost:
				GamePrefabsLoad.LoadAllPrefabs(this, new string[] {"GhostTipEffect"}, GamePrefabsLoad.LoadPrefabsType.Effect, () => {
					if (ghostBuffTip == null)
					{
						ghostBuffTip = Instantiate(GamePrefabsLoad.effectList["GhostTipEffect"]) as GameObject;
						ghostBuffTip.transform.parent = mountPoint.transform;
						ghostBuffTip.transform.position = transform.position + new Vector3(0, mountPoint.transform.position.y + 1, 0);
					}
					ghostBuffTip.SetActive(true);
				});
				break;
			case BuffTipEffect.RoadKing:
				GamePrefabsLoad.LoadAllPrefabs(this, new string[] {"RoadKingTipEffect"}, GamePrefabsLoad.LoadPrefabsType.Effect, () => {
					if (roadKingBuffTip == null)
					{
						roadKingBuffTip = Instantiate(GamePrefabsLoad.effectList["RoadKingTipEffect"]) as GameObject;
						roadKingBuffTip.transform.parent = mountPoint.transform;
						roadKingBuffTip.transform.position = transform.position + new Vector3(0, mountPoint.transform.position.y + 1, 0);
					}
					roadKingBuffTip.SetActive(true);
				});
				break;
		}
	}

	/// <summary>
	/// 创建符文效果
	/// </summary>
	public void CreateRuneEffect(RuneType type, GameObject mountPoint)
	{
		// Noting returns without creating anything; every other type makes a new instance on each
		// call, at the car's y plus the mount point's y plus 1.2.
		GameObject runeEffect = null;
		switch (type)
		{
			case RuneType.Attack:
				runeEffect = Instantiate(GamePrefabsLoad.effectList["AttackRuneEffect"]) as GameObject;
				break;
			case RuneType.Warning:
				runeEffect = Instantiate(GamePrefabsLoad.effectList["WarningRuneEffect"]) as GameObject;
				break;
			case RuneType.Recover:
				runeEffect = Instantiate(GamePrefabsLoad.effectList["RecoverRuneEffect"]) as GameObject;
				break;
			case RuneType.Noting:
				return;
		}
		runeEffect.transform.parent = mountPoint.transform;
		runeEffect.transform.position = transform.position + new Vector3(0, mountPoint.transform.position.y + 1.2f, 0);
	}

	/// <summary>
	/// 创建炸场道具的爆炸范围大地面效果
	/// </summary>
	public void CreateBlastingGroundEffect()
	{
		// Each load callback makes a new instance and overwrites the field. The instance starts
		// under the car so it appears at the car's position, and the coroutine detaches it
		// afterwards.
		GamePrefabsLoad.LoadAllPrefabs(this, new string[] {"BlastingGroundEffect"}, GamePrefabsLoad.LoadPrefabsType.Effect, () => {
			blastingGroundEffect = Instantiate(GamePrefabsLoad.effectList["BlastingGroundEffect"]) as GameObject;
			blastingGroundEffect.transform.parent = transform;
			blastingGroundEffect.transform.position = transform.position;
			blastingGroundEffect.AddComponent<DestroyEffect>().destroyTime = 3; //创建爆炸范围大地面销毁的逻辑生存时间
			StartCoroutine(IBlastingParentNull());
		});
	}

	/// <summary>
	/// Reads the field after the wait, so it detaches whichever blasting effect was created most
	/// recently.
	/// </summary>
	public IEnumerator IBlastingParentNull()
	{
		yield return new WaitForSeconds(0.1f);
		blastingGroundEffect.transform.parent = null;//爆炸范围大地面的位置要独立出来,不然跟着汽车会出问题
	}

	/// <summary>
	/// 创建涡轮过载效果
	/// </summary>
	/// <param name="active"></param>
	public void CreateSparkCurrentEffect(bool active)
	{
		// The flag is cleared straight after the load request, so later calls never load again.
		// The new instance takes the active value from the call that created it, and after that
		// each call only toggles it. If the callback has not run yet, sparkCurrentEffect is still
		// null and the call changes nothing more.
		if (isCreateSparkCurrentEffect)
		{
			GamePrefabsLoad.LoadAllPrefabs(this, new string[] {"CarSparkCurrentEffect"}, GamePrefabsLoad.LoadPrefabsType.Effect, () => {
				sparkCurrentEffect = Instantiate(GamePrefabsLoad.effectList["CarSparkCurrentEffect"]) as GameObject;
				sparkCurrentEffect.transform.parent = carBody.transform;
				sparkCurrentEffect.transform.position = transform.position + new Vector3(0, 0.7f, -1f);
				sparkCurrentEffect.SetActive(active);
			});
			isCreateSparkCurrentEffect = false;
		}

		if (sparkCurrentEffect != null)
		{
			sparkCurrentEffect.SetActive(active);
		}
	}

	/// <summary>
	/// Each value lines up with the posID passed to GetSpeedLineChildPos: MoveLeft 0, MoveRight 1,
	/// Middle 2.
	/// </summary>
	public enum ChangeSpeedLinesType{
		MoveLeft = 0,
		MoveRight = 1,
		Middle = 2,
	}

	/// <summary>
	/// Noting makes CreateRuneEffect return without creating an effect.
	/// </summary>
	public enum RuneType{
		Noting = 0, 
		Attack = 1,
		Warning = 2,
		Recover = 3,
	}

	/// <summary>
	/// buff提示效果枚举
	/// </summary>
	public enum BuffTipEffect
	{
		Super = 0, //超级保护
		Ghost = 1, //漫步者碰撞
		RoadKing = 2, //路霸
	}

	/// <summary>
	/// Non-null only between the load callback and the destroy coroutine; during that time
	/// FixedUpdate keeps it 1 unit ahead of the car on world z.
	/// </summary>
	private GameObject jumpDynamiteBomObj;//跳飞炸弹碰撞爆炸道具-挑战场景某个特殊关卡

	/// <summary>
	/// 创建跳飞炸弹碰撞爆炸道具特效-挑战场景某个特殊关卡
	/// </summary>
	/// <param name="destoryTime">销毁特效时间</param>
	public void CreateJumpDynamiteBombEffect(float destoryTime)
	{
		// Each call makes a new bomb and starts its own timer, while the field holds only the
		// latest bomb.
		GamePrefabsLoad.LoadAllPrefabs(this, new string[] {"JumpDynamiteBombEffect"}, GamePrefabsLoad.LoadPrefabsType.Challenge, () => {
			jumpDynamiteBomObj = Instantiate(GamePrefabsLoad.challengeList["JumpDynamiteBombEffect"]) as GameObject;
			StartCoroutine(DestoryJumpDynamiteBomb(destoryTime));
		});
	}

	/// <summary>
	/// 跳飞炸弹碰撞爆炸道具特效逻辑-挑战场景某个特殊关卡
	/// </summary>
	void JumpDynamiteBombEffectLogic()
	{
		if (jumpDynamiteBomObj != null)
		{
			jumpDynamiteBomObj.transform.position = transform.position + new Vector3(0, 0, 1);
		}
	}

	/// <summary>
	/// When the timer ends it destroys whatever the field holds at that moment, then clears the
	/// field so FixedUpdate stops moving it.
	/// </summary>
	IEnumerator DestoryJumpDynamiteBomb(float destoryTime)
	{
		yield return new WaitForSeconds(destoryTime);
		Destroy(jumpDynamiteBomObj);
		jumpDynamiteBomObj = null;
	}

	/// <summary>
	/// 创建跳弹炸弹爆炸小范围圆的特效-挑战场景某个特殊关卡
	/// </summary>
	/// <param name="pos">播放特效位置</param>
	public void CreateJumpDynamiteCircleEffect(Vector3 pos)
	{
		// The circle is left unparented at pos and added to StaticInfo.brain.propLists, so that
		// list, not this component, holds the reference to it.
		GamePrefabsLoad.LoadAllPrefabs(this, new string[] {"JumpDynamiteCircleEffect"}, GamePrefabsLoad.LoadPrefabsType.Challenge, () => {
			GameObject obj = Instantiate(GamePrefabsLoad.challengeList["JumpDynamiteCircleEffect"]) as GameObject;
			obj.transform.position = pos;
			StaticInfo.brain.propLists.Add(obj);
		});
	}
}
