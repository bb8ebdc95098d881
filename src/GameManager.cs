using UnityEngine;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Level5 sets 1 when the level is complete.
    /// </summary>
    public static int LevelCompleteStatus;
}
