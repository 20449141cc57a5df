/*
 * Extends a viaduct ahead of the player's car. Start places the first segment and the landing
 * collider at height 15, then FixedUpdate clones the newest segment 200 units further on as the
 * car nears it, until stepShowCount is used up. Every third frame, segments more than 320 units
 * behind the car are destroyed, and the whole object is destroyed once none remain. When enabled
 * through SetIsShowTip, a warning is shown once as the car comes within 300 units and hidden two
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class CreateStep : MonoBehaviour {

	public GameObject stepParent;
	public GameObject stepObj;
	public GameObject stepModel;
	public GameObject sureDownCollider;

	private float stepLegth = 200;
	private float stepHigh = 15;

	private GameObject curStepObj;

	public int stepShowCount{get;set;}

	//高架桥坡道X坐标
	public float posX{get;set;}

	private List<GameObject> stepList;

	//标示是否显示提示
	private bool isShowTip;
	//是否已经创建过提示
	private bool isCreateTip;

	//标示坡道距离0坐标的位移
	public float stepJumpDis{get;set;}
	
	// Use this for initialization
	void Start () {
		stepObj.transform.localPosition = new Vector3(0,stepHigh,stepJumpDis);
		sureDownCollider.transform.localPosition = new Vector3(0,stepHigh,stepLegth+stepJumpDis); 

		stepList = new List<GameObject>();
		curStepObj = stepObj;
		stepList.Add(stepObj);
		// 将高架桥 的模型 调节高度到0 点
		stepModel.transform.position = new Vector3(stepModel.transform.position.x,0,stepModel.transform.position.z);

	}


	public Brain brain{get;set;}






	void FixedUpdate(){

		if(brain == null){
			brain = StaticInfo.brain;
		}
		CarControl cc = brain.carContorl;

		if(cc == null){
			return;
		}

		if(isShowTip){
			ViaductShowTipLogic(cc);
		}

		// A segment is cloned while the count is at least 2, so a count of 3 yields two clones
		// besides the first segment, three in all. The collider moves with each new end so it
		// stays 200 units past the newest segment.
		if(stepShowCount >= 2){
			if(cc.transform.position.z > curStepObj.transform.position.z-150){
				sureDownCollider.transform.position += new Vector3(0,0,stepLegth);
				GameObject prefab = Instantiate(curStepObj) as GameObject;
				Vector3 pos = curStepObj.transform.position;

				prefab.transform.position = new Vector3(posX,pos.y,pos.z+stepLegth);
				prefab.transform.parent = stepParent.transform;
				curStepObj = prefab;
	
				stepList.Add(prefab);

				stepShowCount--;
			}
		
		}

		// 帧数刷新优化
		if(Time.frameCount % 3 == 0 ){
			for(int i = 0 ; i < stepList.Count ; i++ ){
				if(stepList[i] == null){
					stepList.RemoveAt(i);
				}
				else if(cc.transform.position.z > stepList[i].transform.position.z+320 ){
					Destroy(stepList[i]);
					stepList.RemoveAt(i);
					if(stepList.Count <= 0){
						Destroy(this.gameObject);
					}
				}
			}
		}
	}




	private void ViaductShowTipLogic(CarControl carCtrl){
		if(carCtrl == null){
			return;
		}


		// isCreateTip limits the warning to a single showing per object.
		if(carCtrl.transform.position.z + 300f >= this.transform.position.z && !isCreateTip){
			isCreateTip = true;
			brain.uiLogic.infoUIManage.setWarnSp(true,"2");
			StartCoroutine(YieldCloseTip());
			Debug.LogError("前方路段危险，请从高架桥上行驶 "+((transform.position.z - carCtrl.transform.position.z ).ToString()));
		}
	}


	IEnumerator YieldCloseTip(){
		yield return new WaitForSeconds(2);
		brain.uiLogic.infoUIManage.setWarnSp(false,string.Empty);
	}


	public void SetIsShowTip(bool isShow){
		isShowTip = isShow;
	}







}
