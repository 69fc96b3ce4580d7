using UnityEngine;


/// <summary>
/// 摄像头徒附加逻辑，例如drag2d ， drag3d 摄像头
/// </summary>
public class CameraExcept : MonoBehaviour
{
}
