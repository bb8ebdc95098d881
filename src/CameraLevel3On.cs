using UnityEngine;

public class CameraLevel3On : MonoBehaviour
{
    /// <summary>
    /// Set to 1 by PlayUI's play button in the crawler levels.
    /// </summary>
    public static int Level3Play;
}
