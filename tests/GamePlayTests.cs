/*
 * Drives the GamePlay scene through the console host and checks what each level and environment
 * sets up and how its buttons behave. Play writes the two PlayerPrefs keys, loads the scene, lets
 * a tenth of a second of frames run and returns the PlayUI component. Tests then type lines with
 * Do, advance scaled time with Wait, and read active flags, Time.timeScale, component fields and
 * static fields of the game's scripts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : GameTest
{
    /// <summary>
    /// Opens GamePlay at that level and environment, as the menu leaves them, and runs its setup.
    /// </summary>
    internal static PlayUI Play(int level, int environment)
    {
        // These are the keys the menu writes: MainMenuTests checks that OnEnvironmentSelection and
        // OnLevelSelection store Environment and Level.
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("Environment", environment);
        Application.LoadLevel("GamePlay");
        // The short wait lets frames run, so the scene's setup has happened before anything is
        // read.
        Wait(0.1);
        // Find skips objects that are inactive in the hierarchy, so a hidden PlayUI would make
        // this a NullReferenceException.
        return GameObject.Find("PlayUI").GetComponent<PlayUI>();
    }

    /// <summary>
    /// Each row gives the level, the environment, the expected skybox name, the vehicle the car
    /// camera follows (null when it follows none) and space-separated names that must be active; a
    /// name ending in (Clone) is an Instantiate copy, which takes its source's name plus that
    /// suffix.
    /// </summary>
    [Theory]
    [InlineData(1, 1, "CitySky", "Truck", "CityEnvironment LevelOneCity Truck DumperROllerText")]
    [InlineData(1, 2, "DesertSky", "TowTruck2", "DesertEnvironment Level1Desert Crawler TrainConstructor TowTruck2 LadderFillText")]
    [InlineData(1, 3, "MountainSky", "Truck", "ForestEnvironment LevelOne Truck DumpTruckText")]
    [InlineData(1, 4, "MountainSky", "Truck", "ForestEnvironment LevelOneSnow Truck DumperROllerText")]
    [InlineData(2, 1, "CitySky", null, "CityEnvironment StationTwoCity Crawler TrainConstructor CameraLevel3 ConstructorText")]
    [InlineData(2, 2, "DesertSky", null, "DesertEnvironment Crawler TrainConstructor CameraLevel3 ConstructorText")]
    [InlineData(2, 3, "MountainSky", "Rolller", "ForestEnvironment Rolller LevelTwos RollerTruckText")]
    [InlineData(2, 4, "MountainSky", "TowTruck2", "ForestEnvironment SnowLevel2 SnowBlinkConstructor TowTruck2 cubefirst LadderFillText")]
    [InlineData(3, 1, "CitySky", "TowTruck2", "CityEnvironment Level3CityON Level3CityObj TowTruck2 LadderFillText")]
    [InlineData(3, 2, "DesertSky", "TowTruck", "DesertEnvironment StationTwoDesert DesertTrackl3 TowTruck LadderFillText")]
    [InlineData(3, 3, "MountainSky", null, "ForestEnvironment LevelTthree Crawler CameraLevel3 ConstructorText")]
    [InlineData(4, 1, "CitySky", null, "CityEnvironment Crawler CameraLevel3 ConstructorText")]
    [InlineData(5, 1, "CitySky", "TowTruck", "CityEnvironment Level5City Level5CityBlock1 TowTruck SteelRodText")]
    [InlineData(6, 1, "CitySky", null, "TrainStationFive TrackFour PassingTrain2 LevelSixThings(Clone)")]
    [InlineData(13, 2, "DesertSky", null, "TrainStationTwo TrackTwo PassingTrain CheckPost LevelSevenThings(Clone)")]
    [InlineData(12, 1, "CitySky", null, "TrainStationOne TrackOne PassingTrain LevelEightThings(Clone)")]
    public void LevelSetupShowsTheLevelAndFollowsItsVehicle(int level, int environment, string sky, string followed, string shown)
    {
        PlayUI ui = null;
        // Logged captures standard error, where Debug.Log writes, so any logged text containing
        // Exception during setup fails the row.
        Assert.DoesNotContain("Exception", Logged(() => ui = Play(level, environment)));
        Assert.Equal(sky, RenderSettings.skybox.name);
        foreach (string name in shown.Split(' '))
        {
            // The implicit bool is false for null, so each name must be active with all its
            // parents active; the name doubles as the failure message.
            Assert.True(GameObject.Find(name), name);
        }
        Transform car = ui.RccCamera.GetComponent<RCCCarCamera>().playerCar;
        // Comparing names lets a row expect null when the camera follows nothing.
        Assert.Equal(followed, car == null ? null : car.name);
        Assert.Contains(ui.BackGroundMusic.clip, ui.BackGroundMusics);
    }

    [Theory]
    [InlineData(3)]
    [InlineData(4)]
    public void ForestAndSnowPaintTheTerrainAndDimTheLight(int environment)
    {
        PlayUI ui = Play(1, environment);
        // Environment 3 is forest and 4 is snow; each must put its own textures into the terrain's
        // splat list, in order, and set the light to half.
        Texture2D[] expected = environment == 3 ? ui.ForestTex : ui.SnowTex;
        Assert.Equal(expected, ui.trn.terrainData.splatPrototypes.Select(p => p.texture));
        Assert.Equal(0.5f, GameObject.Find("Directional Light").GetComponent<Light>().intensity);
    }

    [Fact]
    public void CityLevelOnePlacesTheTruckAndTheWaitingRoller()
    {
        PlayUI ui = Play(1, 1);
        Assert.Equal(ui.CityTruckPosition.transform.position, ui.Truck.transform.position);
        Assert.Equal(ui.Level2CityRoller.transform.position, ui.Rolller.transform.position);
        Assert.False(ui.Rolller.activeSelf);
        Assert.Equal(30, ui.Truck.GetComponent<RCCCarControllerV2>().maxspeed);
    }

    [Fact]
    public void PlayStartsTheControlsAndTheLevelClock()
    {
        // Reset first, so the 1 below can only come from OnPlayClick starting the clock.
        TimeControl.StopLevelTime = 0;
        PlayUI ui = Play(1, 3);
        // Before play the driving controls are hidden; play must hide the instructions and show
        // the slider and the controls.
        Assert.False(ui.GameControl.activeSelf);
        Do("PlayUI.OnPlayClick");
        Assert.False(ui.InstructionPanel.activeSelf);
        Assert.True(ui.SliderHand.activeSelf);
        Assert.True(ui.GameControl.activeSelf);
        Assert.Equal(1, TimeControl.StopLevelTime);
    }

    [Fact]
    public void PlayInACrawlerLevelStartsTheCrawlerInsteadOfTheControls()
    {
        // Level 4 in the city is a crawler level (its table row shows Crawler and CameraLevel3),
        // so play must raise both static flags to 1 instead of showing GameControl.
        PlayUI.CrawlerForwardAnim = 0;
        CameraLevel3On.Level3Play = 0;
        PlayUI ui = Play(4, 1);
        Do("PlayUI.OnPlayClick");
        Assert.Equal(1, PlayUI.CrawlerForwardAnim);
        Assert.Equal(1, CameraLevel3On.Level3Play);
        Assert.False(ui.GameControl.activeSelf);
    }

    [Theory]
    [InlineData(1, 0)]
    [InlineData(5, 1)]
    public void PauseHidesTheControlsAndStopsTimeAndResumeUndoesIt(int level, int towCamera)
    {
        PlayUI ui = Play(level, 1);
        // The host line passes towCamera to Level5.TowCameraStatus between play and pause; with 1
        // the lift controls come back on resume, and with 0 they stay hidden.
        Do("PlayUI.OnPlayClick", "Level5.TowCameraStatus " + towCamera, "PlayUI.OnPause");
        Assert.False(ui.LiftControl.activeSelf);
        Assert.False(ui.GameControl.activeSelf);
        Assert.False(ui.PlayPanel.activeSelf);
        Assert.True(ui.PausePanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Do("PlayUI.OnResume");
        Assert.Equal(towCamera == 1, ui.LiftControl.activeSelf);
        Assert.True(ui.GameControl.activeSelf);
        Assert.True(ui.PlayPanel.activeSelf);
        Assert.False(ui.PausePanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseAndResumeInACrawlerLevelToggleTheCrawlerControlsOnceInUse()
    {
        PlayUI ui = Play(2, 1);
        // TrainConstBtn 1 marks the crawler controls as in use; pause hides them, and resume shows
        // them again without bringing back GameControl.
        Level3BlockManage.TrainConstBtn = 1;
        ui.CrawlerControl.SetActive(true);
        Do("PlayUI.OnPause");
        Assert.False(ui.CrawlerControl.activeSelf);
        Do("PlayUI.OnResume");
        Assert.True(ui.CrawlerControl.activeSelf);
        Assert.False(ui.GameControl.activeSelf);
    }

    /// <summary>
    /// Restart and replay show LoadingPanel and reload GamePlay; next level and home go to
    /// MainMenu, showing MainMenuPanel or Loading on the way.
    /// </summary>
    [Theory]
    [InlineData("OnRestart", "LoadingPanel")]
    [InlineData("OnLevelCompleteReplay", "LoadingPanel")]
    [InlineData("OnNextLevelClick", "MainMenuPanel")]
    [InlineData("OnHomeClick", "Loading")]
    public void LeavingTheLevelOpensTheMenuOrTheLoadingScreen(string button, string shown)
    {
        Play(1, 1);
        Do("PlayUI." + button);
        Assert.True(GameObject.Find(shown), shown);
        // This is just past the five-second delay before the next scene loads.
        Wait(5.1);
        Assert.Equal(shown == "LoadingPanel" ? "GamePlay" : "MainMenu", Engine.LoadedScene);
    }

    [Fact]
    public void CameraViewCyclesCockpitOrbitPassengerAndBack()
    {
        Play(1, 1);
        // Each click moves one view along, orbit, passenger, cockpit, and then wraps back to
        // orbit.
        foreach (string view in new[] { "OrbitCam", "PassengerViewCam", "CockpitCam", "OrbitCam" })
        {
            Do("PlayUI.OnChangeCamView");
            foreach (string camera in new[] { "CockpitCam", "OrbitCam", "PassengerViewCam" })
            {
                // Exactly one of the three Camera components must be enabled after each click;
                // Find needs each camera's object to be active in the hierarchy.
                Assert.Equal(camera == view, GameObject.Find(camera).GetComponent<Camera>().enabled);
            }
        }
    }

    [Fact]
    public void SteeringSwitchCyclesButtonsWheelAndAccelerometerOnAllVehicles()
    {
        PlayUI ui = Play(1, 1);
        RCCCarControllerV2[] cars = new[] { ui.Truck, ui.Rolller, ui.TowTruck, ui.TowTruck2 }.Select(v => v.GetComponent<RCCCarControllerV2>()).ToArray();
        foreach (RCCCarControllerV2 car in cars)
        {
            // Both flags start true, so the first switch must clear both.
            car.useAccelerometerForSteer = car.steeringWheelControl = true;
        }
        // The pairs are (accelerometer, wheel): buttons clears both, wheel sets only the second,
        // accelerometer only the first, on all four vehicles at once.
        foreach (bool[] mode in new[] { new[] { false, false }, new[] { false, true }, new[] { true, false } })
        {
            Do("PlayUI.sterring_switch");
            Assert.All(cars, car => Assert.Equal(mode, new[] { car.useAccelerometerForSteer, car.steeringWheelControl }));
        }
    }

    [Theory]
    [InlineData(1, "Level1CityRoller", "LevelOneCity", "Level2CityRoller")]
    [InlineData(4, "Level1SnowRoller", "LevelOneSnow", "SnowRollerPosition")]
    public void RollerSwitchSwapsTheTruckForTheRoller(int environment, string rollerWork, string truckWork, string rollerPlace)
    {
        PlayUI ui = Play(1, environment);
        // rollerON is a static request flag; the short wait lets frames run, so the game acts on
        // it and clears it back to 0.
        PlayUI.rollerON = 1;
        Wait(0.02);
        Assert.Equal(0, PlayUI.rollerON);
        Assert.False(ui.Truck.activeSelf);
        Assert.True(ui.Rolller.activeSelf);
        Assert.Same(ui.Rolller.transform, ui.RccCamera.GetComponent<RCCCarCamera>().playerCar);
        Assert.True(GameObject.Find(rollerWork));
        Assert.False(GameObject.Find(truckWork));
        // Reflection reads the public PlayUI field named in the row, because each environment
        // parks the roller at a different marker object.
        GameObject place = (GameObject)typeof(PlayUI).GetField(rollerPlace).GetValue(ui);
        Assert.Equal(place.transform.position, ui.Rolller.transform.position);
    }

    [Fact]
    public void TutorialPlayHidesTheInstructionsAndRestartsTime()
    {
        PlayUI ui = Play(2, 1);
        // Pausing first leaves timeScale at 0, so the 1 below shows that the tutorial play button
        // restores time.
        Do("PlayUI.OnPause", "PlayUI.OnTrainControlTutorialPlayClick");
        Assert.False(ui.InstructionPanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(6, 130, "StationFiveAnnouncement")]
    [InlineData(7, 150, "StationTwoAnnouncement")]
    [InlineData(12, 150, "StationOneAnnouncement")]
    public void TimedLevelShowsItsPanelsAfterFiveSecondsAndEndsWhenTimeRunsOut(int level, int time, string announcement)
    {
        PlayUI ui = Play(level, 1);
        // The announcement field named in the row must hold one of the station sounds.
        Assert.Contains(((AudioSource)typeof(PlayUI).GetField(announcement).GetValue(ui)).clip, ui.StationSound);
        Assert.False(ui.InstructionPanel.activeSelf);
        Wait(5);
        Assert.True(ui.InstructionPanel.activeSelf);
        Assert.True(ui.PlayPanel.activeSelf);
        Wait(1);
        // For example, level 6 starts at 130, so after this extra second the text reads 129.
        Assert.Equal((time - 1).ToString(), ui.TimeText.text);
        // For 130 this waits 128.8 s and leaves 0.2 s on the clock, so the fail panel is still
        // hidden; the next 0.2 s reaches 0, shows the panel with TimesUpText enabled and stops
        // time.
        Wait(time - 1.2);
        Assert.False(ui.LevelFailPanel.activeSelf);
        Wait(0.2);
        Assert.Equal("0", ui.TimeText.text);
        Assert.True(ui.LevelFailPanel.activeSelf);
        Assert.True(GameObject.Find("TimesUpText").GetComponent<Text>().enabled);
        Assert.Equal(0, Time.timeScale);
    }
}
