/*
 * Shows the loading screen for 5 seconds, removing native banners when ads are not unlocked, then
 * opens the main menu scene.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
			admob.Admob.Instance().removeNativeBanner("small2");
			admob.Admob.Instance().removeNativeBanner("small3");
		}
		Invoke ("MainMenu123",5f);
		// Invoke counts scaled time, so restoring the time scale lets the 5-second delay run out
		// even if a paused scene set it to 0.
		Time.timeScale = 1;

	}
	



	// Update is called once per frame
	void Update () {
	
	}
	public void MainMenu123()
	{
		admob.Admob.Instance().removeNativeBanner("small");
		admob.Admob.Instance().removeNativeBanner("small1");
		Application.LoadLevel ("MainMenu");
	}
}
