/*
 * Orbits the camera around target at a fixed distance, driven by a one-finger touch drag. Start
 * seeds yaw and pitch from the current rotation. LateUpdate then updates them from touch, clamps
 * the pitch and places the camera on the rotated backward offset from target.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class OrbitCamera : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	private float x = 0.0f;
	private float y = 0.0f;


	void Start()
	{
		
			Vector3 angles = transform.eulerAngles;
			x = angles.y;
			y = angles.x;
			if (GetComponent<Rigidbody>())
			{
				GetComponent<Rigidbody>().freezeRotation = true;
			}
		


	}

	void LateUpdate()
	{

		if (target) {
						if (Input.touchCount > 0) {
								if (Input.GetTouch (0).phase == TouchPhase.Moved) {
										Vector2 deltaPos = Input.GetTouch (0).deltaPosition;
										foreach (Touch t in Input.touches) {
												int fingerID = t.fingerId;
												bool IsFingerOverGameObject = EventSystem.current.IsPointerOverGameObject (fingerID);
												// Only the touch matching touch 0's finger, and only
												// when it is not over a UI element, changes the
												// angles. For example, a 10-pixel horizontal drag
												// adds 10 * 250 * 0.02 = 50 degrees of yaw.
												if (!IsFingerOverGameObject && fingerID == Input.GetTouch (0).fingerId) {
														x += deltaPos.x * xSpeed * 0.02f;
														y -= deltaPos.y * ySpeed * 0.02f;
												}
										}		
								}
						}
				y = ClampAngle(y, yMinLimit, yMaxLimit);
			
				Quaternion rotation = Quaternion.Euler(y, x, 0);
			
				Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
			
				transform.rotation = rotation;
				transform.position = position;
		}
	}

		/// <summary>
		/// Angles just beyond ±360 are shifted by one turn before clamping, so with the default
		/// limits the pitch ends between -20 and 80 degrees.
		/// </summary>
		static float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
}
