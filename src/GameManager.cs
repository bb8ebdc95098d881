using UnityEngine;

/// <summary>
/// Shows the level complete panel, whose buttons are PlayUI.OnNextLevelClick and OnLevelCompleteReplay.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Level5 sets 1 when the level is complete.
    /// </summary>
    public static int LevelCompleteStatus;
    public GameObject LevelCompletePanel;

    void Start()
    {
        LevelCompleteStatus = 0;
    }

    void Update()
    {
        if (LevelCompleteStatus == 1)
        {
            LevelCompletePanel.SetActive(true);
            LevelCompleteStatus = 0;
        }
    }
}
