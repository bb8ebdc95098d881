/*
 * The static collide and greenLineOn flags work as one-shot signals that are cleared once handled.
 * On each collide signal, the next Concrete object's first material becomes Tex[0]. A greenLineOn
 * signal shows GreenLines1 again.
 */
using UnityEngine;

public class Lvl2ManageForestAgain : MonoBehaviour
{
	public Material[] Tex;
	public static int collide = 0;
	public Material[] mats;
	int arrabc;
	public static int greenLineOn;
	public GameObject GreenLines1;
	public GameObject[] Concrete;
	void Start ()
	{
		arrabc = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Only the first collision, while arrabc is still 0, hides the green lines.
		if (collide == 1 && arrabc == 0) {
			GreenLines1.gameObject.SetActive (false);
		}
		
		if (collide == 1) {
			mats = Concrete [arrabc].GetComponent<Renderer> ().materials;
			mats [0] = Tex [0];
			Concrete [arrabc].GetComponent<Renderer> ().materials = mats;
			arrabc = arrabc + 1;
			collide = 0;
		} 
		
		if (greenLineOn == 1) {
			GreenLines1.gameObject.SetActive (true);
			greenLineOn = 0;
		}
	}
}
