/*
 * Drives the start screen: it restores the mute setting, unlocks level buttons from saved prefs
 * and walks the player through the menu, environment, level and loading panels. Each choice is
 * saved to PlayerPrefs, first Environment and then Level, and LoadLevel is invoked by name five
 * seconds later to load the GamePlay scene. When the ADSUNLOCK pref is not 1, banners are removed
 * and an interstitial or a fallback banner is shown before loading. When the static restart flag
 * is 1 at Awake, the menu is skipped and loading starts at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.LuminosityInteractive.EditorExtensions.ExecuteOnInspector;
using UnityEngine.UI;
using admob;
using UnityEngine.Audio;
using System;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour
{
	public GameObject MainMenuPanel;
	public GameObject LevelsPanel;

	public GameObject EnvironmentPanel;
	public GameObject LoadingPanel;
	public GameObject CityPanel;
	public GameObject ForestPanel;
	public GameObject DesertPanel;
	public GameObject SnowPanel;

	public Button[] LevelButtons;
	public Sprite soundOn, soundOff;
	public Button sound;

	/// <summary>
	/// Mirrors the Sound pref, where 1 means muted and 2 means on. Any other value, such as an
	/// unset pref reading 0, keeps this default and leaves the volume as it is.
	/// </summary>
	private bool isSoundOn = true;

	public AudioMixer audio;

	public Material TrainMainColor;
	public Material TrainFrontColor;
	public GameObject Train;
	/// <summary>
	/// Awake reads this before Start clears it to 0, so a value of 1 affects only the first Awake
	/// that sees it.
	/// </summary>
	public static int restart = 0;

	void Awake ()
	{
		if(PlayerPrefs.GetInt("ADSUNLOCK") != 1)
		{
			Admob.Instance().removeNativeBanner("small");
			Admob.Instance().removeNativeBanner("small1");
			Admob.Instance().removeNativeBanner("small_lo");
			Admob.Instance().removeNativeBanner("small2");
			Admob.Instance().removeNativeBanner("small3");
			Admob.Instance().removeNativeBanner("small4");
			Admob.Instance().removeNativeBanner("small5");

			Admob.Instance().removeNativeBanner("large");

			Admob.Instance().removeNativeBanner("large1");
		}

		// Invoke follows scaled time, so the five-second LoadLevel delay would stall if the time
		// scale were left at 0.
		Time.timeScale = 1;

		// The restart path shows an interstitial without the ADSUNLOCK check used elsewhere, then
		// loads after five seconds with the menu panel never shown.
		if (restart == 1) {
			LoadingPanel.SetActive(true);
			Admob.Instance().showInterstitial();
			Invoke("LoadLevel", 5.0f);

		} else {
			MainMenuPanel.SetActive (true);
		}
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			AudioListener.volume=0;
			sound.image.sprite=soundOff;
			isSoundOn=false;
		}
		else if(PlayerPrefs.GetInt("Sound")==2)
		{
			AudioListener.volume=1;
			sound.image.sprite=soundOn;
			isSoundOn=true;
		}
	}
	// Use this for initialization
	void Start ()
	{
		restart = 0;

				// Each LevelN pref equal to 1 enables LevelButtons[N-1] and hides its child named
				// Image; for example, Level3 unlocks index 2. Buttons that are not unlocked keep
				// their scene state.
				if (PlayerPrefs.GetInt ("Level1") == 1) {
						LevelButtons [0].enabled = true;
						LevelButtons [0].transform.FindChild ("Image").gameObject.SetActive (false);
				}
				
				if (PlayerPrefs.GetInt ("Level2") == 1) {
						LevelButtons [1].enabled = true;
						LevelButtons [1].transform.FindChild ("Image").gameObject.SetActive (false);
				}
				if (PlayerPrefs.GetInt ("Level3") == 1) {
						LevelButtons [2].enabled = true;
						LevelButtons [2].transform.FindChild ("Image").gameObject.SetActive (false);
				}

		if (PlayerPrefs.GetInt ("Level4") == 1) {
			LevelButtons [3].enabled = true;
			LevelButtons [3].transform.FindChild ("Image").gameObject.SetActive (false);
		}
		
		if (PlayerPrefs.GetInt ("Level5") == 1) {
			LevelButtons [4].enabled = true;
			LevelButtons [4].transform.FindChild ("Image").gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Level6") == 1) {
			LevelButtons [5].enabled = true;
			LevelButtons [5].transform.FindChild ("Image").gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("Level7") == 1) {
			LevelButtons [6].enabled = true;
			LevelButtons [6].transform.FindChild ("Image").gameObject.SetActive (false);
		}
		
		if (PlayerPrefs.GetInt ("Level8") == 1) {
			LevelButtons [7].enabled = true;
			LevelButtons [7].transform.FindChild ("Image").gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Level9") == 1) {
			LevelButtons [8].enabled = true;
			LevelButtons [8].transform.FindChild ("Image").gameObject.SetActive (false);
		}
		
		if (PlayerPrefs.GetInt ("Level10") == 1) {
			LevelButtons [9].enabled = true;
			LevelButtons [9].transform.FindChild ("Image").gameObject.SetActive (false);
		}
		
		if (PlayerPrefs.GetInt ("Level11") == 1) {
			LevelButtons [10].enabled = true;
			LevelButtons [10].transform.FindChild ("Image").gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Level12") == 1) {
			LevelButtons [11].enabled = true;
			LevelButtons [11].transform.FindChild ("Image").gameObject.SetActive (false);
		}
		
		if (PlayerPrefs.GetInt ("Level13") == 1) {
			LevelButtons [12].enabled = true;
			LevelButtons [12].transform.FindChild ("Image").gameObject.SetActive (false);
		}
		
	}

	/// <summary>
	/// l is saved under the Level pref, not applied here. Every level panel is hidden behind the
	/// loading panel. If no interstitial is ready, a 280x250 native banner named large is shown
	/// instead.
	/// </summary>
	public void OnLevelSelection(int l)
	{
		PlayerPrefs.SetInt ("Level", l);
		CityPanel.gameObject.SetActive (false);
		DesertPanel.gameObject.SetActive (false);
		ForestPanel.gameObject.SetActive (false);
		SnowPanel.gameObject.SetActive (false);
		
		LoadingPanel.SetActive(true);
		
		if (PlayerPrefs.GetInt("ADSUNLOCK") != 1) {
			Admob a = Admob.Instance ();
			if (a.isInterstitialReady ()) {
				a.showInterstitial ();
			} else {
				Admob.Instance().showNativeBannerRelative(new AdSize(280,250),AdPosition.TOP_LEFT,0,"ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX","large");
			}
		}
		
		// The fixed delay gives the ad time on screen before LoadLevel switches scenes.
		Invoke("LoadLevel", 5.0f);
		
	}

	/// <summary>
	/// The Environment pref maps 1 to City, 2 to Desert, 3 to Forest and 4 to Snow. Any other value
	/// hides the environment panel and leaves every level panel hidden.
	/// </summary>
	public void OnEnvironmentSelection(int e)
	{
		PlayerPrefs.SetInt("Environment", e);
		EnvironmentPanel.SetActive (false);
		CityPanel.gameObject.SetActive (false);
		DesertPanel.gameObject.SetActive (false);
		ForestPanel.gameObject.SetActive (false);
		SnowPanel.gameObject.SetActive (false);

		 if (e == 1) {
			CityPanel.gameObject.SetActive(true);
				} else if (e == 2) {
					DesertPanel.gameObject.SetActive (true);
				} else if (e == 3) {
					ForestPanel.gameObject.SetActive (true);
				} else if (e == 4) {
					SnowPanel.gameObject.SetActive (true);
				}

	}

	IEnumerator ShowAdmob(){

		yield return new WaitForSeconds(3);

	}

	IEnumerator AsynchronousLoad ()
	{
		AsyncOperation ao = Application.LoadLevelAsync ("GamePlay");
		ao.allowSceneActivation = false;
		
		while (!ao.isDone) {
			// [0, 0.9] > [0, 1]
			float progress = Mathf.Clamp01 (ao.progress / 0.9f);
			Debug.Log ("Loading progress: " + (progress * 100) + "%");
			
			// Loading completed
			if (ao.progress >= 0.9f) {
			}
			
			yield return null;
		}
	}

	/// <summary>
	/// This is called through Invoke by its string name, so renaming it breaks both delayed calls.
	/// The load is synchronous, and the small banners are removed first.
	/// </summary>
	public void LoadLevel()
	{
		if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
			Admob.Instance ().removeNativeBanner ("smalls");
			Admob.Instance ().removeNativeBanner ("smalls1");
		}
		
		Application.LoadLevel ("GamePlay");
	}
	
	/// <summary>
	/// The large and first two small banners are cleared before the environment choice is shown.
	/// </summary>
	public void OnPlayClick()
	{
		if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
			Admob.Instance ().removeNativeBanner ("large");
			Admob.Instance().removeNativeBanner("small");
			Admob.Instance().removeNativeBanner("small1");
		}

		
		MainMenuPanel.SetActive (false);
		EnvironmentPanel.SetActive (true);
	}

	/// <summary>
	/// Returns from any level panel to the environment choice without clearing the saved
	/// Environment pref.
	/// </summary>
	public void OnBackClick()
	{
		CityPanel.gameObject.SetActive (false);
		DesertPanel.gameObject.SetActive (false);
		ForestPanel.gameObject.SetActive (false);
		SnowPanel.gameObject.SetActive (false);

		EnvironmentPanel.SetActive (true);

	}

	public void OnEnvironmentBackClick()
	{
		EnvironmentPanel.SetActive (false);
		MainMenuPanel.gameObject.SetActive (true);

	}

	public void OnRateUsClick()
	{
		Application.OpenURL ("market://details?id=com.dalmelio.train.construct.railway.game.free");
	}
	public void MoreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Dalmelio+Studio+Games");
	}

	/// <summary>
	/// Stores 1 when muting and 2 when unmuting, the same codes Awake reads back.
	/// </summary>
	public void musicOnff()
	{
		if (isSoundOn) {
			sound.image.sprite = soundOff;
			AudioListener.volume = 0;
			isSoundOn = false;
			PlayerPrefs.SetInt("Sound",1);
		
		} else {
			sound.image.sprite = soundOn;
			isSoundOn = true;
			AudioListener.volume = 1;
			PlayerPrefs.SetInt("Sound",2);
		}
	}

}
