using UnityEngine;

public class TrainMove : MonoBehaviour
{
    /// <summary>
    /// Level5 sets 3 to run the train and 0 to stop it.
    /// </summary>
    public static int drive;
}
