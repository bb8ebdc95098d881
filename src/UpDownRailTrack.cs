using UnityEngine;

/// <summary>
/// The crane's lift: Level5 raises it after each placed piece, and it reports when it is up.
/// </summary>
public class UpDownRailTrack : MonoBehaviour
{
    /// <summary>
    /// Level5 sets UpTs to 1 to raise the lift; 2 means it has risen.
    /// </summary>
    public static int UpTs;
    public static int down;
    public Transform TopPoint;
    public float speed;

    void Start()
    {
        UpTs = 0;
        down = 0;
    }

    void Update()
    {
        if (UpTs == 1)
        {
            transform.position = Vector3.MoveTowards(transform.position, TopPoint.position, speed * Time.deltaTime);
            if (transform.position == TopPoint.position)
            {
                UpTs = 2;
            }
        }
    }
}
