using UnityEngine;

/// <summary>
/// The crane's hook: the extra move takes it on to ExtraPoint.
/// </summary>
public class HookForward : MonoBehaviour
{
    /// <summary>
    /// Level5's extra move button sets 1 to move the hook on; it is cleared on arrival.
    /// </summary>
    public static int moveExtra;
    public Transform ExtraPoint;
    public float speed;

    void Start()
    {
        moveExtra = 0;
    }

    void Update()
    {
        if (moveExtra == 1)
        {
            transform.position = Vector3.MoveTowards(transform.position, ExtraPoint.position, speed * Time.deltaTime);
            if (transform.position == ExtraPoint.position)
            {
                moveExtra = 0;
            }
        }
    }
}
