/*
 * Walks the object straight toward the scene object named Wp2 at one unit per second, facing it,
 * and destroys the object once its position equals that point.
 */
using UnityEngine;

public class MaleMoveTowardsTrain : MonoBehaviour
{
	bool EntersInTrain;
	private Transform target;
	private float speed = 1.0f;
	// Use this for initialization
	void Start ()
	{
		target = GameObject.Find ("Wp2").transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!EntersInTrain)
		{
			transform.LookAt (target);
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, target.position, step);
			if (transform.position == target.position) {
				Destroy (this.gameObject);
			}
			Debug.Log("update");
		}
	}
}
