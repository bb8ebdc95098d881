using UnityEngine;

public class HookForward : MonoBehaviour
{
    /// <summary>
    /// Level5's extra move button sets 1 to move the hook on.
    /// </summary>
    public static int moveExtra;
}
