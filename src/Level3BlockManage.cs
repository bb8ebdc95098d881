using UnityEngine;

public class Level3BlockManage : MonoBehaviour
{
    /// <summary>
    /// 1 while the crawler's controls are in use; PlayUI's pause and resume read it.
    /// </summary>
    public static int TrainConstBtn;
}
