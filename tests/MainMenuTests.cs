/*
 * Checks the main menu's start-up and buttons: banner removal, sound state, level locks, the
 * restart path and the panel flow from environment to level. OpenMenu loads MainMenu and waits
 * briefly for setup. Tests set PlayerPrefs or static flags before it, type button lines with Do,
 * and read panels, banners, volume, sprites and the loaded scene.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    static MainMenu OpenMenu()
    {
        Application.LoadLevel("MainMenu");
        Wait(0.1);
        return GameObject.Find("MainMenu").GetComponent<MainMenu>();
    }

    [Fact]
    public void MenuStartClearsBannersMutesAndUnlocksTheStoredLevels()
    {
        ShowBanners("small", "small_lo", "large1");
        // Sound 1 means muted, with volume 0 and the soundOff sprite; Sound 2 unmutes, as the next
        // test and the toggle test show.
        PlayerPrefs.SetInt("Sound", 1);
        // LevelN unlocks button N-1: Level1 and Level13 enable buttons 0 and 12 and hide their
        // Image child, while button 1 stays disabled with its Image shown.
        PlayerPrefs.SetInt("Level1", 1);
        PlayerPrefs.SetInt("Level13", 1);
        MainMenu menu = OpenMenu();
        Assert.Empty(Banners);
        Assert.True(menu.MainMenuPanel.activeSelf);
        Assert.Equal(0, AudioListener.volume);
        Assert.Same(menu.soundOff, menu.sound.image.sprite);
        Assert.True(menu.LevelButtons[0].enabled);
        Assert.False(menu.LevelButtons[0].transform.FindChild("Image").gameObject.activeSelf);
        Assert.False(menu.LevelButtons[1].enabled);
        Assert.True(menu.LevelButtons[1].transform.FindChild("Image").gameObject.activeSelf);
        Assert.True(menu.LevelButtons[12].enabled);
        Assert.False(menu.LevelButtons[12].transform.FindChild("Image").gameObject.activeSelf);
    }

    [Fact]
    public void MenuStartKeepsBannersWhenAdsAreUnlockedAndUnmutesOnSoundTwo()
    {
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        PlayerPrefs.SetInt("Sound", 2);
        AudioListener.volume = 0;
        ShowBanners("small", "large");
        MainMenu menu = OpenMenu();
        Assert.Equal(new[] { "small", "large" }, Banners);
        Assert.Equal(1, AudioListener.volume);
        Assert.Same(menu.soundOn, menu.sound.image.sprite);
    }

    [Fact]
    public void RestartShowsLoadingAndOpensGamePlayAfterFiveSeconds()
    {
        // The restart flag makes the menu go straight to its loading panel, clear the flag and
        // open GamePlay after five seconds.
        MainMenu.restart = 1;
        MainMenu menu = OpenMenu();
        Assert.True(menu.LoadingPanel.activeSelf);
        Assert.False(menu.MainMenuPanel.activeSelf);
        Assert.Equal(0, MainMenu.restart);
        Wait(4.8);
        Assert.Equal("MainMenu", Engine.LoadedScene);
        Wait(0.2);
        Assert.Equal("GamePlay", Engine.LoadedScene);
    }

    [Fact]
    public void PlaySwapsTheMenuForTheEnvironmentsAndRemovesBanners()
    {
        // Entering through the loading scene, as the game starts, reaches the menu after five
        // seconds.
        Application.LoadLevel("Loading_Construction");
        Wait(5);
        MainMenu menu = GameObject.Find("MainMenu").GetComponent<MainMenu>();
        // Banners shown after the menu opened must also go when Play is pressed.
        ShowBanners("large", "small", "small1");
        Do("MainMenu.OnPlayClick");
        Assert.False(menu.MainMenuPanel.activeSelf);
        Assert.True(menu.EnvironmentPanel.activeSelf);
        Assert.Empty(Banners);
    }

    [Theory]
    [InlineData(1, "CityPanel")]
    [InlineData(2, "DesertPanel")]
    [InlineData(3, "ForestPanel")]
    [InlineData(4, "SnowPanel")]
    [InlineData(5, null)]
    public void EnvironmentChoiceStoresItAndShowsItsLevels(int environment, string panel)
    {
        MainMenu menu = OpenMenu();
        // Environment 5 is stored but matches no panel, so all four stay hidden.
        Do("MainMenu.OnPlayClick", "MainMenu.OnEnvironmentSelection " + environment);
        Assert.Equal(environment, PlayerPrefs.GetInt("Environment"));
        Assert.False(menu.EnvironmentPanel.activeSelf);
        foreach (GameObject levels in new[] { menu.CityPanel, menu.DesertPanel, menu.ForestPanel, menu.SnowPanel })
        {
            Assert.Equal(levels.name == panel, levels.activeSelf);
        }
    }

    [Fact]
    public void LevelChoiceShowsTheLargeBannerAndOpensTheLevelFiveSecondsLater()
    {
        MainMenu menu = OpenMenu();
        // Desert level 3 is a tow truck level: after the five-second load the truck sits at its
        // desert marker and the camera follows it at height 6.12.
        Do("MainMenu.OnPlayClick", "MainMenu.OnEnvironmentSelection 2", "MainMenu.OnLevelSelection 3");
        Assert.Equal(2, PlayerPrefs.GetInt("Environment"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        Assert.True(menu.LoadingPanel.activeSelf);
        Assert.False(menu.DesertPanel.activeSelf);
        // Only the large banner is left while the level loads.
        Assert.Equal(new[] { "large" }, Banners);
        Wait(4.8);
        Assert.Equal("MainMenu", Engine.LoadedScene);
        Wait(0.3);
        PlayUI ui = GameObject.Find("PlayUI").GetComponent<PlayUI>();
        Assert.Equal(ui.DesertTowTruckLvl3Pos.transform.position, ui.TowTruck.transform.position);
        RCCCarCamera camera = ui.RccCamera.GetComponent<RCCCarCamera>();
        Assert.Same(ui.TowTruck.transform, camera.playerCar);
        Assert.Equal(6.12f, camera.height);
    }

    [Fact]
    public void LevelChoiceWithAdsUnlockedShowsNoBanner()
    {
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        OpenMenu();
        // Level selection alone, with ads unlocked, must show no banner.
        Do("MainMenu.OnLevelSelection 1");
        Assert.Empty(Banners);
    }

    [Fact]
    public void BackButtonsReturnToTheEnvironmentsAndThenTheMenu()
    {
        MainMenu menu = OpenMenu();
        Do("MainMenu.OnPlayClick", "MainMenu.OnEnvironmentSelection 1", "MainMenu.OnBackClick");
        Assert.False(menu.CityPanel.activeSelf);
        Assert.True(menu.EnvironmentPanel.activeSelf);
        Do("MainMenu.OnEnvironmentBackClick");
        Assert.False(menu.EnvironmentPanel.activeSelf);
        Assert.True(menu.MainMenuPanel.activeSelf);
    }

    [Fact]
    public void RateUsAndMoreGamesOpenTheirStoreAddresses()
    {
        OpenMenu();
        // Logged captures the OpenURL lines the two buttons write; the checks match only the start
        // of each address.
        string[] lines = Logged(() => Do("MainMenu.OnRateUsClick", "MainMenu.MoreGames")).Split('\n');
        Assert.Contains(lines, l => l.StartsWith("OpenURL market://details?id="));
        Assert.Contains(lines, l => l.StartsWith("OpenURL https://play.google.com/store/apps/developer?id="));
    }

    [Fact]
    public void SoundToggleFlipsVolumeSpriteAndPref()
    {
        MainMenu menu = OpenMenu();
        // From the default state the first toggle mutes and stores 1; the second unmutes and
        // stores 2.
        Do("MainMenu.musicOnff");
        Assert.Equal(0, AudioListener.volume);
        Assert.Same(menu.soundOff, menu.sound.image.sprite);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Do("MainMenu.musicOnff");
        Assert.Equal(1, AudioListener.volume);
        Assert.Same(menu.soundOn, menu.sound.image.sprite);
        Assert.Equal(2, PlayerPrefs.GetInt("Sound"));
    }
}
