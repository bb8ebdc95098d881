using UnityEngine;

public class UpDownRailTrack : MonoBehaviour
{
    /// <summary>
    /// Level5 sets UpTs to 1 to raise the lift; 2 means it has risen.
    /// </summary>
    public static int UpTs;
    public static int down;
}
