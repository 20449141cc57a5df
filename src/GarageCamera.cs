/*
 * Drives a garage camera that orbits along Bezier splines. A progress value t in [0,1] picks the
 * camera position on one spline and a focus point on another, and each frame the camera turns to
 * face focusPos. Four view states (NONE, CAR, ROBOT, FREE) decide which splines are used. View
 * switches and side looks start HOTween tweens and set adjusting, which pauses the per-frame orbit
 * until adjustEnd clears it. In CAR and ROBOT views t advances with time, in FREE view touch drags
 * move t and the height, and the N2O mode ties position and focus to t while t is tweened to a
 * fixed point.
 */
using UnityEngine;
using Holoville.HOTween;

public class GarageCamera : MonoBehaviour {
	public	BezierSpline moveSpline;			// 移动用的路径
	public	BezierSpline lookSpline;			// 看车的路径（注视点路径）
	public	BezierSpline freeLookSpline;		// 自由时机器头上的线
	public	BezierSpline freeLookLookAtSpline;	// 自由时车上的线
	public	float		 cycleTime = 20;		// 机器视点旋转一周的时间
	public	Transform	 lookPoint;
	
	public	float 			lookatTweenTime = 1.0f;
	public	float			highTweenTime   = 1.0f;
	public	float			n2oTweenTime	= 0.5f;
	public	float			zoomTweenTime	= 0.5f;

	[HideInInspector]	public	Vector3	focusPos;
	/// <summary>
	/// Orbit progress, kept in [0,1] by normalizeT except while MoveToN2OView tweens it to a target
	/// that may lie just outside; HOTween tweens it by the name "t", as it does focusPos by
	/// "focusPos", so renaming either breaks those tweens.
	/// </summary>
	[HideInInspector] 	public	float	t;

	private				float	N2OT			= 0.75f;

	/// <summary>
	/// Side-look offset added to t for the focus point: 0 means look at lookPoint, +0.25 or -0.25
	/// means a quarter of the spline ahead or behind.
	/// </summary>
	private				float	tOffset;

	private				VIEWTYPE viewType;
	private				VIEWTYPE lastViewType;
	/// <summary>
	/// True while a transition tween runs; Update then skips orbit and touch handling, and the
	/// LookAt methods return early.
	/// </summary>
	private				bool	 adjusting;

	enum VIEWTYPE { NONE, CAR, ROBOT, FREE }

	private bool 	n2oView;

	private SinAndIPF 	 touchDeltaConvert;
	private float		 freeModeYOffset;
	
	/// <summary>
	/// Added to the focus in ROBOT view, so that view looks 1.5 units higher than CAR view.
	/// </summary>
	private Vector3 	robotLookOffset = new Vector3( 0.0f, 1.5f, 0.0f );

	// 注视物体
	Vector3 	lookAtPos {
				get {
					// With no side offset the focus is the fixed lookPoint; otherwise a spline is
					// sampled at t+tOffset, e.g. t=0.9 and tOffset=0.25 wrap to 0.15.
					if ( tOffset != 0.0f ) {

						switch ( viewType ) {
						case VIEWTYPE.CAR:
						case VIEWTYPE.ROBOT:
							return lookSpline.GetPoint( normalizeT( t + tOffset ) );
						default:
							return freeLookLookAtSpline.GetPoint( normalizeT( t + tOffset ) );
						}
					}
					return lookPoint.position;
				}
	}

	/// <summary>
	/// Each Switch method records the current view as the last one, so calling this twice in a row
	/// toggles between two views.
	/// </summary>
	public void UndoSwitchView() {
		switch ( lastViewType ) {
		case VIEWTYPE.CAR:
			SwitchCarView();
			break;
		case VIEWTYPE.ROBOT:
			SwitchRobotView();
			break;
		case VIEWTYPE.FREE:
			SwitchFreeView();
			break;
		default:
			break;
		}

	}

	// 移入车辆视角
	public void SwitchCarView() {

		// The transition depends only on the view being left; calling this while already in CAR
		// only records CAR as the last view.
		switch( viewType ) {
		case VIEWTYPE.ROBOT:
			adjusting = true;

			// The position stays on moveSpline; only the focus tweens down from robot height to
			// the car focus.
			HOTween.To( this, highTweenTime, new TweenParms().Prop( "focusPos", lookAtPos ).Ease( EaseType.EaseOutQuad ).OnComplete( adjustEnd ) );

			break;

		case VIEWTYPE.FREE:
			adjusting = true;

			// Leaving FREE tweens back onto moveSpline and restores the 30 degree field of view
			// and near plane; only the position tween calls adjustEnd, so all four tweens share
			// zoomTweenTime and finish together.
			HOTween.To( transform, zoomTweenTime, new TweenParms().Prop( "position", moveSpline.GetPoint( t ) ).Ease( EaseType.EaseOutQuad ).OnComplete( adjustEnd ) );
			HOTween.To( this, zoomTweenTime, new TweenParms().Prop( "focusPos", tOffset != 0.0f ? lookSpline.GetPoint( normalizeT( t + tOffset ) ) : lookPoint.position ).Ease( EaseType.EaseOutQuad ) );
			
			HOTween.To( Camera.main, zoomTweenTime, new TweenParms().Prop( "fieldOfView", 30 ).Ease( EaseType.EaseOutQuad ) );
			HOTween.To( Camera.main, zoomTweenTime, new TweenParms().Prop( "nearClipPlane", 2.96f ).Ease( EaseType.EaseOutQuad ) );

			break;

		// First entry from Awake snaps in place without a tween, so adjusting stays false and the
		// orbit starts at once.
		case VIEWTYPE.NONE:
			transform.position = moveSpline.GetPoint( t );
			transform.LookAt( lookPoint.position );
			focusPos = lookPoint.position;
			
			break;
		}
		lastViewType 	= viewType;
		viewType 		= VIEWTYPE.CAR;
	}

	// 移入机器视角
	public void SwitchRobotView() {



		switch( viewType ) {
		case VIEWTYPE.CAR:
			adjusting = true;

			HOTween.To( this, highTweenTime, new TweenParms().Prop( "focusPos", lookAtPos + robotLookOffset ).Ease( EaseType.EaseOutQuad ).OnComplete( adjustEnd ) );
			
			break;

		case VIEWTYPE.FREE:
			adjusting = true;

			HOTween.To( transform, zoomTweenTime, new TweenParms().Prop( "position", moveSpline.GetPoint( t ) ).Ease( EaseType.EaseOutQuad ).OnComplete( adjustEnd ) );
			HOTween.To( this, zoomTweenTime, new TweenParms().Prop( "focusPos", ( tOffset != 0.0f ? lookSpline.GetPoint( normalizeT( t + tOffset ) ) : lookPoint.position ) + robotLookOffset ).Ease( EaseType.EaseOutQuad ) );
			
			HOTween.To( Camera.main, zoomTweenTime, new TweenParms().Prop( "fieldOfView", 30 ).Ease( EaseType.EaseOutQuad ) );
			HOTween.To( Camera.main, zoomTweenTime, new TweenParms().Prop( "nearClipPlane", 2.96f ).Ease( EaseType.EaseOutQuad ) );
			break;

		case VIEWTYPE.NONE:
			transform.position = moveSpline.GetPoint( t );
			transform.LookAt( lookPoint.position );
			
			break;
		}
		lastViewType 	= viewType;
		viewType 		= VIEWTYPE.ROBOT;
	}

	// 移入俯视视角
	public void SwitchFreeView() {
		// A repeat call is ignored, so lastViewType keeps the view to undo back to.
		if ( viewType == VIEWTYPE.FREE ) {
			return;
		}

		lastViewType 	= viewType;
		viewType 		= VIEWTYPE.FREE;
		
		// The height offset from vertical drags restarts at zero on each entry.
		freeModeYOffset = 0.0f;
		
		
		adjusting 		= true;
		// The focus snaps to lookPoint at once, while the position, field of view and near plane
		// tween.
		focusPos		= lookPoint.position;
		HOTween.To( transform, zoomTweenTime, new TweenParms().Prop( "position", freeLookSpline.GetPoint( t ) ).Ease( EaseType.EaseOutQuad ).OnComplete( adjustEnd ) );
		HOTween.To( Camera.main, zoomTweenTime, new TweenParms().Prop( "fieldOfView", 70 ).Ease( EaseType.EaseOutQuad ) );
		HOTween.To( Camera.main, zoomTweenTime, new TweenParms().Prop( "nearClipPlane", 1 ) );

	}

	// 根据N2O进度来调整位置
	public void MoveToN2OView() {
		// No adjustEnd is attached here, so adjusting stays true until EndN2OView and the normal
		// orbit stays paused for the whole N2O view.
		adjusting 		= true;
		n2oView 		= true;

		// 由于有顺时针逆时针两个方向的无限条下去 所以n2o的进度要确认一下

		float target;
		// Because t wraps around, the copy of N2OT (N2OT-1, N2OT or N2OT+1) within half a lap is
		// chosen so the tween takes the short way; e.g. t=0.1: |0.1-0.75|=0.65 fails,
		// |0.1+0.25|=0.35 passes, so the target is -0.25.
		if ( Mathf.Abs( t - N2OT ) <= 0.5f ) {
			target = N2OT;
		} else if ( Mathf.Abs( t - ( N2OT - 1.0f ) ) <= 0.5f ) {
			target = N2OT - 1.0f;
		} else if ( Mathf.Abs( t - ( N2OT + 1.0f ) ) <= 0.5f ) {
			target = N2OT + 1.0f;
		} else {
			target = N2OT;
		}
		// While n2oView is set, Update samples moveSpline at t every frame, so the camera follows
		// this tween.
		HOTween.To( this, n2oTweenTime, new TweenParms().Prop( "t", target ).Ease( EaseType.EaseOutQuad ) );
	}

	// 结束N2O视角
	public void EndN2OView() {
		adjusting 		= false;
		n2oView 		= false;
	}

	// 视点向右
	public void LookAtRight() {

		// tOffset changes right away, while the focus reaches the new point only when the tween
		// ends; adjusting blocks further looks until then.
		if ( adjusting || Mathf.Approximately( tOffset, 0.25f ) )  {
			return;
		}
		adjusting 	= true;
		// The target is a quarter of the spline ahead of t, raised by robotLookOffset in ROBOT
		// view.
		HOTween.To( this, lookatTweenTime, new TweenParms().Prop( "focusPos", lookSpline.GetPoint( normalizeT( t + 0.25f ) ) + ( viewType == VIEWTYPE.ROBOT ? robotLookOffset : Vector3.zero ) )
			.OnComplete( adjustEnd ) );
		tOffset = 0.25f;
	}
	
	// 视点向左
	public void LookAtLeft() {
		// Mirror of LookAtRight, using a quarter of the spline behind t.
		if ( adjusting || Mathf.Approximately( tOffset, -0.25f ) ) {
			return;
		}
		adjusting 	= true;
		HOTween.To( this, lookatTweenTime, new TweenParms().Prop( "focusPos", lookSpline.GetPoint( normalizeT( t - 0.25f ) ) + ( viewType == VIEWTYPE.ROBOT ? robotLookOffset : Vector3.zero ) )
			.OnComplete( adjustEnd ) );
		tOffset = -0.25f;
	}

	// 视点看向正前方
	public void LookAtCenter() {
		// Returns the focus to the fixed lookPoint; tOffset 0 makes lookAtPos use lookPoint from
		// then on.
		if ( adjusting || Mathf.Approximately( tOffset, 0 ) ) {
			return;
		}
		adjusting 	= true;

		// lookAtPos这个属性考虑的是车怎么动 现在因为要恢复正面 所以通过tween在过一段时间后由changeLookAt值
		HOTween.To( this, lookatTweenTime, new TweenParms().Prop( "focusPos", lookPoint.position )
			.OnComplete( adjustEnd ) );
		tOffset = 0;
	}

	// Use this for initialization
	void Awake () {
		// 初始化HOTween
		HOTween.Init(true, false, false);

		// Converts a horizontal touch delta into a step in t: small deltas follow a sine up to
		// 0.08, and from 50 on the step is 1/x+0.1, e.g. 0.12 at 50 and falling toward 0.1.
		touchDeltaConvert = new SinAndIPF( 50f, 0.08f, 0.1f );

		t 				 = 0;
		// Starting from NONE makes SwitchCarView take its instant-snap branch.
		viewType		 = lastViewType = VIEWTYPE.NONE;

		// 因为从外面都改变镜头看着移动变的显示内容，所以初始化就设置为none，保险
		SwitchCarView();

	}
	
	// Update is called once per frame
	void Update () {
		// Orbit and touch handling run only while no transition is in progress.
		if ( !adjusting ) {
			switch ( viewType ) {
			case VIEWTYPE.CAR:
			case VIEWTYPE.ROBOT:
				// One lap per cycleTime seconds; at 20 seconds t grows by 0.05 per second.
				t += Time.deltaTime / cycleTime;
				t = normalizeT( t );
				
				transform.position = moveSpline.GetPoint( t );
				focusPos		   = lookAtPos;
				if ( viewType == VIEWTYPE.ROBOT ) {
					focusPos += robotLookOffset;	
				}

				break;

			case VIEWTYPE.FREE:
				// In FREE view the focus stays on lookPoint, and the camera moves only while a
				// touch is down.
				focusPos = lookPoint.position;

				if ( TouchInput.touchCount > 0 ) {
					Touch t0 = TouchInput.GetTouch( 0 );

					if ( t0.deltaPosition.x != 0 ) {
						t += touchDeltaConvert.Calculate( t0.deltaPosition.x );
						t  = normalizeT( t );
					}
					if ( t0.deltaPosition.y != 0 ) {

						// Each frame with vertical movement steps the height by 0.5 opposite to
						// the drag direction, whatever the drag speed, then clamps it to [-0.4,
						// 2].
						freeModeYOffset -= Mathf.Sign( t0.deltaPosition.y ) * 0.5f;
						freeModeYOffset  = Mathf.Clamp( freeModeYOffset, -0.4f, 2f );
					}
					transform.position = freeLookSpline.GetPoint( t ) + new Vector3( 0, freeModeYOffset );
				}

				break;
			}
		}

		// Runs after the adjusting check, so in N2O mode the camera tracks t on moveSpline even
		// though adjusting is true.
		if ( n2oView ) {
			transform.position = moveSpline.GetPoint( t );
			focusPos		   = lookAtPos;
			if ( viewType == VIEWTYPE.ROBOT ) {
				focusPos += robotLookOffset;	
			}
		}
		// Every state ends by facing focusPos, which is how the focus tweens show on screen.
		transform.LookAt( focusPos );

		testInput();
	}

	/// <summary>
	/// Wraps by whole laps into [0,1], keeping 0 and 1 themselves; e.g. -0.25 becomes 0.75 and 1.3
	/// becomes about 0.3.
	/// </summary>
	float normalizeT( float t ) {
		for ( ; t < 0; t += 1 ) ;
		for ( ; t > 1; t -= 1 ) ;
		return t;
	}

	void adjustEnd () {
		adjusting = false;
	}

	/// <summary>
	/// Keyboard shortcuts: arrows pick the side look, J, K and L the views, and M the N2O view; at
	/// most one key from each group acts per frame.
	/// </summary>
	void testInput() {
		if ( Input.GetKeyDown( KeyCode.LeftArrow ) ) {
			LookAtLeft();
		} else if ( Input.GetKeyDown( KeyCode.RightArrow ) ) {
			LookAtRight();
		} else if ( Input.GetKeyDown( KeyCode.DownArrow ) ) {
			LookAtCenter();
		}

		if ( Input.GetKeyDown( KeyCode.J ) ) {
			SwitchCarView();

		} else if ( Input.GetKeyDown( KeyCode.K ) ) {
			SwitchRobotView();

		} else if ( Input.GetKeyDown( KeyCode.L ) ) {
			SwitchFreeView();

		} else if ( Input.GetKeyDown( KeyCode.M ) ) {
			MoveToN2OView();

		}

	}
}
