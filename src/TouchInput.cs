using UnityEngine;

/// <summary>
/// Caches the touch state once per frame and creates its own host GameObject on first access.
/// </summary>
public class TouchInput : MonoBehaviour {
	
	private static TouchInput _instance = null;
	
	private int _touchCount;
	private Touch[] _touches = new Touch[0];

	public static int touchCount{
		// The first access in a frame creates the component, whose Update has not run yet, so it
		// returns 0 and an empty array.
		get { return instance._touchCount; }
	}
	
	public static Touch[] touches{
		get { return instance._touches; }
	}
	
	public static Touch GetTouch(int index)
	{
		return instance._touches[index];
	}
	
	private static TouchInput instance {
		get {		
			if(_instance == null){
				// The object is not marked to survive scene loads, so a scene change destroys it
				// and the next access creates a new one.
				var gameObject = new GameObject("TouchInput");
				_instance = gameObject.AddComponent<TouchInput>();
			}
			
			return _instance;
		}
	}
	
	// Use this for initialization
	void Start () {	
	
	}
	
	// Update is called once per frame
	void Update () {
		_touches = Input.touches;
		_touchCount = Input.touchCount;
	}
}
