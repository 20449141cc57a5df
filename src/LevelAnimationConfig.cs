using UnityEngine;


/// <summary>
/// NPC text and camera and car motion for a level guide; moveCameraID and moveCameraReturnID list
/// position ids.
/// </summary>
public class LevelAnimationConfig {
	public string anmationText;//动画表现中NPC的文字信息
	public float anmationSpeed;//表现的时间
	public float cameraMoveTime;//相机镜头移动到指定点的时间
	public float cameraSpeed;
	public float carMoveTime;//车移动的时间
	public float carSpeed;//车的速度
	public float distance;//汽车移动的距离
	public int[] moveCameraID;//相机移动的位置ID（数组）
	public int[] moveCameraReturnID;//相机返回的位置ID
}
