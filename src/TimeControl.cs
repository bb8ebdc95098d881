using UnityEngine;

public class TimeControl : MonoBehaviour
{
    /// <summary>
    /// 1 while the level's clock runs: PlayUI's play button starts it and Level5 stops it.
    /// </summary>
    public static int StopLevelTime;
}
