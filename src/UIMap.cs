/*
 * Pages the level map horizontally. Init sets the chapter labels, the arrow visibility and the
 * item container offset for LevelConfig.CurPager. A swipe over the collider named levelselect_bg,
 * or a press on an arrow, calls RollMapCallback. That moves CurPager by one and starts a repeating
 * invoke that scrolls the background UV and the item container until the target page is reached.
 * The chapter labels are updated when the scroll ends.
 */
using UnityEngine;
using Math = System.Math;

public class UIMap : MonoBehaviour
{
	public Camera MapCamera;
	public GameObject BtnLeftArrow;
	public GameObject BtnRightArrow;
	public GameObject ItemContainer;
	
	private Ray _ray;
	private RaycastHit _hit;
	private UITexture _uiTexture;
	private Vector3 _prePosition;
	/// <summary>
	/// The background's UV rect. Its x moves by exactly 1 per page turn, starting from 0 at Init.
	/// </summary>
	private Rect _rect;
	private float _rollDir;
	/// <summary>
	/// The UV x value the roll in progress stops at.
	/// </summary>
	private float _rollMax;
	private bool _isClickMap;
	private Transform _itemContainerTransform;
	private LevelItemContainer _itemContainer;
	private UILabel _labChapterName;
	private UILabel _labChapterIntroduce;

	#region MyRegion

	private void Update()
	{
		PhoneCtrl ();
	}
	
	public void Init(LevelItemContainer container, UILabel name, UILabel introduce)
	{
		_itemContainer = container;
		_labChapterName = name;
		_labChapterIntroduce = introduce;
		_labChapterName.text = LevelDataHandler.Data.ChapterDic[LevelConfig.CurChapter].Name;
		_labChapterIntroduce.text = LevelDataHandler.Data.ChapterDic[LevelConfig.CurChapter].Describe;
		BtnCallBack.SetCallBack(BtnLeftArrow, RollMapCallback);
		BtnCallBack.SetCallBack(BtnRightArrow, RollMapCallback);
		if(LevelConfig.CurPager == 0)
		{
			BtnLeftArrow.SetActive(false);
			BtnRightArrow.SetActive(true);
		}
		else if(LevelConfig.CurPager == (LevelDataHandler.Data.ChapterDic.Count << 1) - 1)
		{
			// The last page index is twice the chapter count minus one, because each chapter has
			// two pages; 5 chapters give pages 0 to 9.
			BtnLeftArrow.SetActive(true);
			BtnRightArrow.SetActive(false);
		}
		else
		{
			BtnLeftArrow.SetActive(true);
			BtnRightArrow.SetActive(true);
		}
		_uiTexture = GetComponent<UITexture>();
		_itemContainerTransform = ItemContainer.transform;
		_prePosition = Vector3.zero;
		_rect = new Rect(0, 0, 1, 1);
		_isClickMap = false;
		// Each page is 1280 units wide, so page 3 puts the container at x -3840.
		_itemContainerTransform.localPosition = new Vector3(-1280 * LevelConfig.CurPager, 0);
	}

	private void PhoneCtrl()
	{
		if(Input.touchCount > 0)
		{
			_ray = MapCamera.ScreenPointToRay(Input.touches[0].position);
			
			// Only touches that hit the collider named levelselect_bg count as map swipes.
			if(Physics.Raycast(_ray, out _hit, Mathf.Infinity) && _hit.collider.name == "levelselect_bg")
			{
				switch(Input.touches[0].phase)
				{
				case TouchPhase.Began:
					_prePosition = Input.touches[0].position;
					_isClickMap = true;
					break;
				case TouchPhase.Ended:
					// A swipe of more than 200 pixels to the left turns to the next page, and one
					// of more than 200 pixels to the right turns to the previous page. Shorter
					// swipes do nothing. The arrow objects are passed so that RollMapCallback's
					// name check applies.
					if(Input.touches[0].position.x - _prePosition.x < -200f)
					{
						RollMapCallback(BtnRightArrow);
					}
					else if(Input.touches[0].position.x - _prePosition.x > 200f)
					{
						RollMapCallback(BtnLeftArrow);
					}
					_isClickMap = false;
					break;
				}
			}
		}
	}


	/// <summary>
	/// Mouse version of the same swipe. A press on the map collider records the start point, and
	/// the release compares the x distance against 200 pixels.
	/// </summary>
	private void PcCtrl()
	{
		if (Input.GetMouseButtonDown(0))
		{
			_ray = MapCamera.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(_ray, out _hit, Mathf.Infinity) && _hit.collider.name == "levelselect_bg")
			{
				_prePosition = Input.mousePosition;
				_isClickMap = true;
			}
		}
		else if(_isClickMap == true && Input.GetMouseButtonUp(0))
		{
			if(Input.mousePosition.x - _prePosition.x < -200f)
			{
				RollMapCallback(BtnRightArrow);
			}
			else if(Input.mousePosition.x - _prePosition.x > 200f)
			{
				RollMapCallback(BtnLeftArrow);
			}
			_isClickMap = false;
		}
	}

	private void RollMapCallback(GameObject obj)
	{
		// A roll that is still repeating blocks new page turns, so input during the animation is
		// dropped. IsInvoking with no argument checks every pending invoke on this behaviour.
		if(IsInvoking())
		{
			return;
		}
		else
		{
			StaticInfo.UIMusicSource.PlayEffect(49);
		}
		
		// Any object not named BtnLeftArrow is treated as the right arrow.
		if(obj.name == "BtnLeftArrow")
		{
			if(LevelConfig.CurPager == 0)
			{
				return;
			}
			LevelConfig.CurPager--;
			// Arriving at page 0 hides the left arrow. The UV target is 1 lower, reached in steps
			// of -0.03.
			RollMapInit(LevelConfig.CurPager != 0, true, -1f, -0.03f, "RollLeftMap");
		}
		else
		{
			if(LevelConfig.CurPager == (LevelDataHandler.Data.ChapterDic.Count << 1) - 1)
			{
				return;
			}
			LevelConfig.CurPager++;
			RollMapInit(true, LevelConfig.CurPager != (LevelDataHandler.Data.ChapterDic.Count << 1) - 1, 1f, 0.03f, "RollRightMap");
		}
	}

	private void RollMapInit(bool isLeft, bool isRight, float offset, float dir, string invokeName)
	{
		LevelConfig.CurChapter = LevelConfig.CurPager >> 1;
		BtnLeftArrow.SetActive(isLeft);
		BtnRightArrow.SetActive(isRight);
		_itemContainer.SetItemInfo();
		UILevelView levelView = FindObjectOfType(typeof(UILevelView)) as UILevelView;
		// The line and level effects show only on the page whose index matches the view's
		// EffIndex.
		levelView.SetEffLine(levelView.EffIndex == LevelConfig.CurPager);
		_rollMax = _rect.x + offset;
		_rollDir = dir;
		// Repeats every 0.01 seconds. At 0.03 per step, the 34th step overshoots the 1.0 UV
		// distance, and the container has moved 38.4 per step; both are then snapped to exact
		// values.
		InvokeRepeating(invokeName, 0f, 0.01f);
	}

	private void RollLeftMap()
	{
		_rect.x += _rollDir;
		_uiTexture.uvRect = _rect;
		_itemContainerTransform.localPosition += new Vector3(38.4f, 0, 0);
		
		// Finishes on overshoot. The UV and the container are snapped to the exact page, the
		// labels switch to the new chapter, and the repeat is cancelled.
		if(_rect.x < _rollMax)
		{
			_rect.x = _rollMax;
			_uiTexture.uvRect = _rect;
			_itemContainerTransform.localPosition = new Vector3(-1280 * LevelConfig.CurPager, 0);
			_labChapterName.text = LevelDataHandler.Data.ChapterDic[LevelConfig.CurChapter].Name;
			_labChapterIntroduce.text = LevelDataHandler.Data.ChapterDic[LevelConfig.CurChapter].Describe;
			CancelInvoke("RollLeftMap");
		}
	}

	private void RollRightMap()
	{
		_rect.x += _rollDir;
		_uiTexture.uvRect = _rect;
		// Mirrors RollLeftMap: the container moves left as the UV moves right.
		_itemContainerTransform.localPosition -= new Vector3(38.4f, 0, 0);

		if(_rect.x > _rollMax)
		{
			_rect.x = _rollMax;
			_uiTexture.uvRect = _rect;
			_itemContainerTransform.localPosition = new Vector3(-1280 * LevelConfig.CurPager, 0);
			_labChapterName.text = LevelDataHandler.Data.ChapterDic[LevelConfig.CurChapter].Name;
			_labChapterIntroduce.text = LevelDataHandler.Data.ChapterDic[LevelConfig.CurChapter].Describe;
			CancelInvoke("RollRightMap");
		}
	}
	
	#endregion
}
