/*
 * Drives the tagged pickup forward while the race button is held and backward after release, using
 * static flags that other scripts can also set.
 */
using UnityEngine;
public class MoveCrawler : MonoBehaviour
{
	
	
	public static bool isBackPressed;
	public static bool hitcheck;
	public static bool hitstatusChange;
	public GameObject player;
	Vector3 auxPosition;
	Vector3 finishTransformPosition;
	public static int a;
	public static bool isRacePressed = false;
	Vector3 direction = new Vector3(-1, 0, 0);
	public float moveSpeed = 5f;
	// Use this for initialization
	void Start ()
	{
		hitcheck = false;
		hitstatusChange=false;
		// The tag search replaces any object assigned in the inspector.
		player = GameObject.FindGameObjectWithTag ("Pickup");
		auxPosition = player.transform.position;
		
		
	}
	// Update is called once per frame
	void Update ()
	{
		if (isRacePressed) {
			print ("MoveForward");
			// While hitstatusChange is true, a keeps its previous mode even with the button held.
			if (!hitstatusChange) {
				a = 1;
			}
		} 
		else if (!isRacePressed) {
			// Nothing here clears isBackPressed, so after the first release the idle mode is
			// reverse (3), not stop (0).
			if (isBackPressed) {
				a = 3;
			} else {
				a = 0;
			}

		}
		
		
	}
	
	void FixedUpdate ()
	{
		// Inside FixedUpdate, Time.deltaTime gives the fixed step, so the speeds are 10 units per
		// second forward and 4 back along local z. A forward request with hitcheck set falls to
		// the zero-speed branch.
		if (a == 1 && !hitcheck) {
			player.transform.Translate (0, 0, Time.deltaTime * 10f);
			
		} else if (a == 3) {
			print ("3333333");
			player.transform.Translate (0, 0, Time.deltaTime * -4f);
		} else {
			print ("1111");
			player.transform.Translate (0, 0, Time.deltaTime * 0f);
			
		}
		
	}
	
	public void onPointerDownRaceButton ()
	{ 
		isRacePressed = true;
	}
	
	public void onPointerUpRaceButton ()
	{ 
		isRacePressed = false;
		isBackPressed = true;
	}
}
