/*
 * Plays scripted camera animations read from a JSON file: Awake loads and parses the file and
 * starts the animation given by index. PlayCameraAnimation only resets timing and raises isInit,
 * and the next FixedUpdate looks the id up under "Animations" and keeps its "frames" list. Each
 * later fixed step finds the frame pair whose time window holds the elapsed time and moves the
 * camera toward the second frame, either snapping or interpolating. When the last frame's time has
 * passed, playback chains to the "next" id or restores the camera's saved local transform.
 */
namespace AssemblyCSharp
{
	using UnityEngine;
	using LitJson;

	public class CGCamera : MonoBehaviour {
		
		public const string BasePath = "Configuration/";
		public string path;
		public GameObject camera;
		public int index = 1;
		private JsonData m_jData;
		public GameObject[] parent;
		
		/// <summary>
		/// Id of the animation being played; zero or less means idle, and every failure or finished
		/// run sets it to 0.
		/// </summary>
		private int          m_nCameraAnimation;
		
		/// <summary>
		/// Elapsed seconds since start, as recorded on the previous played step; mode 1
		/// interpolation reads it.
		/// </summary>
		private float m_fLastTime;
		private float m_fStartTime;
		
		private Camera m_oCamera;
		
		/// <summary>
		/// Local transform saved when an animation starts, put back only when a run ends without a
		/// "next" id.
		/// </summary>
		private Vector3 m_VecOriginalPos;
		private Vector3 m_VecOriginalEulerAngle;
		private Vector3 m_VecOriginalScale;
		
		/// <summary>
		/// Pose at the last reached key; mode 1 interpolates from here toward the next frame.
		/// </summary>
		private Vector3 m_VecLastPos;
		private Vector3 m_VecLastEulerAngle;

		private JsonData jsData;
		private bool isInit;

		void Awake()
		{
			TextAsset w = Resources.Load(BasePath + path) as TextAsset;
			m_jData = JsonMapper.ToObject(w.text);
			PlayCameraAnimation(index);
		}
		void Update () 
		{
		}	
		
		public void PlayCameraAnimation(int nCameraAnimationID)
		{
			m_nCameraAnimation = nCameraAnimationID;
			m_fLastTime = 0;
			// Frame "time" values are seconds relative to this moment.
			m_fStartTime = Time.time;
			jsData = null;
			// The animation is looked up on the next FixedUpdate rather than here.
			isInit = true;
			Debug.Log("index = "+nCameraAnimationID);
		}
		void FixedUpdate()
		{
			if(m_nCameraAnimation <= 0)
			{
				jsData = null;
				return;
			}
			// If no entry has a matching id, jsData stays null and the check below stops playback.
			if(isInit){
				for(int i = 0; i < m_jData["Animations"].Count; i++)
				{
					if(m_jData["Animations"][i]["id"].ToInt() == m_nCameraAnimation)
					{
						jsData = m_jData["Animations"][i]["frames"];
						
						GameObject oCamera = camera;
						if(oCamera == null)
						{
							m_nCameraAnimation = 0;
							return;	
						}
						m_oCamera = oCamera.camera;
						if(m_oCamera == null)
						{
							m_nCameraAnimation = 0;
							return;	
						}
						
						m_VecOriginalPos = new Vector3(m_oCamera.transform.localPosition.x, m_oCamera.transform.localPosition.y, m_oCamera.transform.localPosition.z);
						m_VecOriginalEulerAngle = new Vector3(m_oCamera.transform.localEulerAngles.x, m_oCamera.transform.localEulerAngles.y, m_oCamera.transform.localEulerAngles.z);
						m_VecOriginalScale = new Vector3(m_oCamera.transform.localScale.x, m_oCamera.transform.localScale.y, m_oCamera.transform.localScale.z);
						
						// Frame 0 is applied at once, so the camera starts on the first key pose
						// and its parent setting.
						if(jsData.Count > 0)
						{
							bool bAttach = jsData[0]["attach"].ToBool();
							int nIndex = jsData[0]["index"].ToInt();
							Vector3 vPos = new Vector3(jsData[0]["x"].ToFloat(), 
								jsData[0]["y"].ToFloat(), 
								jsData[0]["z"].ToFloat());
							Vector3 vAngle = new Vector3(jsData[0]["ax"].ToFloat(), 
								jsData[0]["ay"].ToFloat(),
								jsData[0]["az"].ToFloat());
							
							m_VecLastPos = vPos;	
							m_VecLastEulerAngle = vAngle;
							
							// attach with a valid index parents the camera under parent[index];
							// attach false detaches it; attach with an out-of-range index leaves
							// the parent unchanged.
							if(bAttach && parent != null && parent.Length > 0 && nIndex < parent.Length)
							{
								camera.transform.parent = parent[nIndex].transform;
							}
							else if(!bAttach)
							{
								camera.transform.parent = null;
							}
							m_oCamera.transform.position = vPos;
							m_oCamera.transform.eulerAngles = vAngle;
							m_fLastTime  = Time.time - m_fStartTime;
							
						}
						break;
					}
				}
				isInit = false;
			}

			if(jsData == null)
			{
				Debug.Log("~");
				m_nCameraAnimation = 0;
				m_oCamera = null;
				return;
			}
			bool bPlay = false;
			
			// Segment i covers elapsed time in [time of frame i, time of frame i+1); its target
			// pose comes from frame i+1 and its mode from frame i.
			for(int i = 0; jsData != null && i < jsData.Count; i++)
			{
				float fTime = jsData[i]["time"].ToFloat();
				float fNextTime = -1;
				// Only the last frame keeps fNextTime at -1, so it can never match a segment and
				// the i+1 reads below stay in range.
				if(i < jsData.Count - 1)
					fNextTime = jsData[i+1]["time"].ToFloat();
				int nMode = jsData[i+0]["mode"].ToInt();
				
				if(Time.time - m_fStartTime >= fTime && Time.time-m_fStartTime < fNextTime)
				{
					bool bAttach = jsData[i+1]["attach"].ToBool();
					int nIndex = jsData[i+1]["index"].ToInt();
					
					bPlay = true;
					Vector3 vPos = new Vector3(jsData[i+1]["x"].ToFloat(), 
						jsData[i+1]["y"].ToFloat(), 
						jsData[i+1]["z"].ToFloat());
					Vector3 vAngle = new Vector3(jsData[i+1]["ax"].ToFloat(), 
						jsData[i+1]["ay"].ToFloat(),
						jsData[i+1]["az"].ToFloat());
					
					if(bAttach && parent != null && parent.Length > 0 && nIndex < parent.Length)
					{
						camera.transform.parent = parent[nIndex].transform;
					}
					else if(!bAttach)
					{
						camera.transform.parent = null;
					}
					
					if(nMode == 0)
					{
						m_oCamera.transform.position = vPos;
						m_oCamera.transform.eulerAngles = vAngle;
					}
					else if(nMode == 1)
					{
						// Fraction of the segment already covered: with times 1.0 and 3.0 and
						// m_fLastTime 2.0, ft = (2 - 1) / (3 - 1) = 0.5, halfway.
						float ft = (m_fLastTime - fTime)/(fNextTime - fTime);
						if(camera.transform.parent != null){
							m_oCamera.transform.localPosition = Vector3.Lerp(m_VecLastPos, vPos, ft);
						}else{
							m_oCamera.transform.position = Vector3.Lerp(m_VecLastPos, vPos, ft);
						}
						
						m_oCamera.transform.eulerAngles = Vector3.Lerp(m_VecLastEulerAngle, vAngle, ft);
						// Once near the end of the segment the target becomes the new start pose,
						// so the next segment interpolates from it.
						if(ft >= 0.96f)
						{	
							m_VecLastPos  = vPos;	
							m_VecLastEulerAngle   = vAngle;
						}
					}
					
					m_fLastTime  = Time.time - m_fStartTime;
				}
				else if(fNextTime < 0 && !bPlay && i == jsData.Count - 1)//结束
				{
					int nNext = jsData[i]["next"].ToInt();
					if (nNext > 0)
					{
						PlayCameraAnimation(nNext);
						return;
					}
					else
					{
						m_nCameraAnimation = 0;
						m_oCamera.transform.localPosition = m_VecOriginalPos;
						m_oCamera.transform.localEulerAngles = m_VecOriginalEulerAngle;
						m_oCamera.transform.localScale = m_VecOriginalScale;
						
						m_oCamera = null;
						jsData = null;
					}
				}
			}
			
		}
		
		
		
	}
	
}
