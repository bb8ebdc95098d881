// Stand-in for the Realistic Car Controller asset: plain components that hold the settings the
// game's scripts write. Vehicle physics and the camera's follow are not rebuilt.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public float maxspeed;
    public bool useAccelerometerForSteer;
    public bool steeringWheelControl;
}

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
    public float height;
    public float distance;
}

public class RCCCarCameraConfig : MonoBehaviour
{
    public float height;
    public float distance;
}
