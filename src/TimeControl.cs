using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's clock: it adds up the seconds played and shows the whole seconds.
/// </summary>
public class TimeControl : MonoBehaviour
{
    /// <summary>
    /// 1 while the clock runs: PlayUI's play button starts it and Level5 stops it.
    /// </summary>
    public static int StopLevelTime;
    public Text TimeText;
    float seconds;

    void Start()
    {
        StopLevelTime = 0;
    }

    void Update()
    {
        if (StopLevelTime == 1)
        {
            seconds += Time.deltaTime;
            TimeText.text = ((int)seconds).ToString();
        }
    }
}
