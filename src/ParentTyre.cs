using UnityEngine;

/// <summary>
/// Copies the world rotation of SetParentTyre every frame; SetParentTyre must be assigned.
/// </summary>
public class ParentTyre : MonoBehaviour {

	public GameObject SetParentTyre;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.rotation = SetParentTyre.transform.rotation;
	}
}
