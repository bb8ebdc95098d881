using UnityEngine;

/// <summary>
/// The train that runs once the desert track is laid.
/// </summary>
public class TrainMove : MonoBehaviour
{
    /// <summary>
    /// Level5 sets 3 to run the train and 0 to stop it.
    /// </summary>
    public static int drive;
    public float speed;

    void Start()
    {
        drive = 0;
    }

    void Update()
    {
        if (drive == 3)
        {
            transform.Translate(0, 0, speed * Time.deltaTime);
        }
    }
}
