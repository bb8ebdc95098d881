using UnityEngine;

public class EndPointCollide : MonoBehaviour
{
    /// <summary>
    /// Set by PlayUI once the snow roller is out.
    /// </summary>
    public static bool flag;
}
