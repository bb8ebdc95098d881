/*
 * Sets up the gameplay scene for the level and environment stored in PlayerPrefs, and handles the
 * in-level buttons: pause, resume, restart, camera view, steering mode and play. Awake reads the
 * "Sound", "Environment" and "Level" keys once and turns on the matching scenery, vehicle, camera
 * target and instruction text. The timed station levels also start a countdown coroutine and a
 * delayed instruction panel. OnPause, OnResume and OnPlayClick read the same keys again, so their
 * branches have to stay in step with the objects Awake turned on. Static flags such as rollerON
 * carry requests into this class, which Update polls every frame.
 */
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine;
using GUIAnimator;
using admob;
using StartApp;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

/// <summary>
/// Inspector fields hold the scene objects that Awake switches on, places or reconfigures. Any
/// field that a running branch touches has to be assigned, or that branch throws when it reaches
/// it.
/// </summary>
public class PlayUI : MonoBehaviour
{
    public AudioMixer audio;
    /// <summary>
    /// Steering mode that the next sterring_switch call applies: 0 turns off both accelerometer and
    /// wheel steering, 1 turns on the wheel, and any other value turns on the accelerometer.
    /// </summary>
    private int sterring;
    /// <summary>
    /// Static request flag read by Update: when it is 1 in the city or snow environment, the truck
    /// is swapped for the roller and the flag drops back to 0. Static fields survive a scene
    /// reload, so Awake also clears it.
    /// </summary>
    public static int rollerON = 0;
    public GameObject CityEnvironment, DesertEnvironment, ForestEnvironment;
    public GameObject TrainStationOne, TrainStationTwo, TrainStationThree, TrainStationFive;
    public GameObject PassingTrain, PassingTrain2;
    public GameObject LevelOne, LevelTwos, LevelTthree;
    public GameObject Truck, Rolller, RccCamera, CameraLevel3, GameControl;
    public GameObject LevelOneCity, Level1CityRoller, CrawlerStartPoint, TrainConstStartPoint,ForestCrwlerStrtPntl3,TrainConstructor,Crawler,CrawlerControl;
    public GameObject CityTruckPosition;
    public GameObject Level2CityRoller,SRollerOff;
    public GameObject Level2CityBricks, Level2345CityPlainPath, TrainConstStartPoint2,CityBridge1,CityBridge2;
    public GameObject TowTruck,TowTruckPosition,CityOrangeBorderRight,Level5City;
    public GameObject SnowTruckPosition,LevelOneSnow,Level1SnowRoller,SnowRollerPosition,TowTruck2,TowTruck2Posi,DefaultCube,cubefirst;
    public GameObject Level3CityON,Level3CityOff,Level3CityObj,DesertTrackl3,DesertTrailLv3,CrawlerCityPosl2l4,CrawlerCityPosl3;
    public GameObject DesertTowTruckLvl1,Level3CityMgOn,Level1Desert,DesertOrgLeft,DesertRock,DesertTowTruckLvl3Pos;
    public GameObject SnowLevel2, SnowLevelBricks, SnowTrainConstPos, SnowBricksOff, SnowBricksOff2, SnowLevel2TowTruckPos, Level2SnowPoint;
    public GameObject SnowBlinkConstructor,LiftControl,LaeaderControl;
    public GameObject[] TrainConstructorLeaders, blocksOffLevel3,FirstLeaderPickL3Fr;
    public GameObject StationTwoDesert, StationTwoCity;
    public GameObject[] TowTruckFullLeader;
    public Terrain trn;
    public Material TreeMat;
    public Texture SnowTree;
    public Texture2D[] SnowTex,ForestTex;
    /// <summary>
    /// View index for OnChangeCamView: 0 means the cockpit camera is active, 1 orbit and 2
    /// passenger view. The loops in Awake and in the texture methods declare their own local i and
    /// leave this field untouched.
    /// </summary>
    private int i;
    public GameObject RaceBrakeButtons, TrackOne, TrackTwo, TrackThree, TrackFour;
    /// <summary>
    /// Random clip indices last picked by SetStationSound (j) and SetBgMusic (k).
    /// </summary>
    private int j, k;
    public GameObject ChangeCamBtn;
    public Slider SpeedSlider;
    public GameObject CheckPost,Level5CityBlock1,Level5CityBlock2,Blockoff;
    public AudioClip[] StationSound;
    public AudioSource StationOneAnnouncement, StationTwoAnnouncement, StationThreeAnnouncement, StationFiveAnnouncement;
    public AudioSource BackGroundMusic;
    public AudioClip[] BackGroundMusics;
    public GameObject LoadPassengerText, AttachEngineText, LoadPassengerHand, SliderHand, DumpTruckText, RollerTruckText, ConstructorText,DumperROllerText;
    public GameObject LadderFillText,SteelRodText;
    public GameObject PlayPanel, PausePanel, LevelFailPanel, InstructionPanel; 
    public GameObject TutorialCollider;
    public Text TimeText;
    /// <summary>
    /// Seconds left in a timed level. Only the timed branches of Awake set it, and TimeLeft counts
    /// it down.
    /// </summary>
    private int time;
    public Material CitySky, DesertSky,MountainSky;
    /// <summary>
    /// Set to 1 by Update when the snow roller takes over from the truck, and reset to 0 in Awake.
    /// </summary>
    public static int rollerSnowactive;
    /// <summary>
    /// Set to 1 by OnPlayClick in the crawler levels.
    /// </summary>
    public static int CrawlerForwardAnim;
    public static int CrawlerBackAnim;
    
    /// <summary>
    /// Runs once when the scene loads. It applies the audio setting, clears ads, resets shared
    /// state and then builds the level from the Environment and Level keys. The environment step
    /// runs first, so the level branches work inside the scenery it has already turned on.
    /// </summary>
    void Awake()
    {
        sterring = 0;
        
        // A "Sound" value of 1 mutes all audio and 2 restores full volume. Any other value,
        // including the 0 that GetInt returns for a missing key, leaves AudioListener.volume as it
        // was.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 0;
        }
        else if (PlayerPrefs.GetInt("Sound") == 2)
        {
            AudioListener.volume = 1;
        }

        // remove previous ads
        admob.Admob.Instance().removeNativeBanner("small");
        admob.Admob.Instance().removeNativeBanner("small1");
        admob.Admob.Instance().removeNativeBanner("small2");
        admob.Admob.Instance().removeNativeBanner("small3");
        admob.Admob.Instance().removeNativeBanner("small4");
        admob.Admob.Instance().removeNativeBanner("small5");
        admob.Admob.Instance().removeNativeBanner("large");
        admob.Admob.Instance().removeNativeBanner("large1");

        StartAppWrapper.init();

        // Load StartApp ad
        StartAppWrapper.loadAd();

        // Both static flags are cleared on every load, so a roller request from a previous run
        // can't trigger the swap in Update straight away.
        rollerSnowactive = 0;
        rollerON = 0;
        // OnPause and the countdown in TimeLeft both leave the time scale at 0, and OnRestart can
        // reload the scene from that state. Without this reset, physics, Invoke and every
        // WaitForSeconds coroutine in the new scene would stay frozen.
        Time.timeScale = 1;

        // The Environment values are 1 city, 2 desert, 3 forest and 4 snow. Forest and snow share
        // ForestEnvironment and the mountain skybox and differ only in the terrain textures. A
        // value outside 1 to 4 turns on no scenery and keeps the current skybox.
        if (PlayerPrefs.GetInt("Environment") == 1)
        {
            CityEnvironment.SetActive(true);
            RenderSettings.skybox = CitySky;
        }
        else if (PlayerPrefs.GetInt("Environment") == 2)
        {
            DesertEnvironment.SetActive(true);
            RenderSettings.skybox = DesertSky;
        }
        else if (PlayerPrefs.GetInt("Environment") == 3)
        {
            ForestEnvironment.SetActive(true);
                  
            ChangeTexturesForForest();

            RenderSettings.skybox = MountainSky;
        }
        else if (PlayerPrefs.GetInt("Environment") == 4)
        {
            ForestEnvironment.SetActive(true);
            ChangeTexturesForSnow();
       
            RenderSettings.skybox = MountainSky;
        }

        // Levels 1 to 5 pick their setup from the Level and Environment pair. Levels 6/11, 7/13
        // and 12/15 are timed station levels that build the same way in every environment. A pair
        // with no branch, such as level 4 in the desert, turns on no vehicle.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)
            {              
                StationTwoDesert.gameObject.SetActive(false);
                StationTwoCity.gameObject.SetActive(true);
                CityBridge1.gameObject.SetActive(true);
                CityBridge2.gameObject.SetActive(false);
                LevelOneCity.gameObject.SetActive(true);
                Level1City.greenLineOn = 1;
                Truck.gameObject.SetActive(true);
                // Each vehicle this class drives is capped at a maxspeed of 30 when it is set up.
                Truck.GetComponent<RCCCarControllerV2>().maxspeed = 30;
                Truck.transform.position = CityTruckPosition.transform.position;
                Truck.transform.rotation = CityTruckPosition.transform.rotation;              
                // The roller is parked at the Level2CityRoller marker and hidden. When Update
                // later reacts to rollerON, it only has to activate the roller, which then appears
                // at this spot.
                Rolller.transform.position = Level2CityRoller.transform.position;
                Rolller.transform.rotation = Level2CityRoller.transform.rotation;
                Rolller.gameObject.SetActive(false);
                // The RCC camera follows whichever transform is assigned to playerCar. Every
                // branch that hands control to a vehicle points the camera at that vehicle.
                RccCamera.GetComponent<RCCCarCamera>().playerCar = Truck.transform;
                InstructionPanel.SetActive(true);
                DumperROllerText.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Environment") == 3)
            {
                // In the forest, level 1 starts with GameControl off. OnPlayClick turns it on when
                // the player dismisses the instructions.
                GameControl.gameObject.SetActive(false);
                Truck.gameObject.SetActive(true);
                RccCamera.GetComponent<RCCCarCamera>().playerCar = Truck.transform;
                GeberatePoint.greenLineOn = 1;
                LevelOne.gameObject.SetActive(true);
                InstructionPanel.SetActive(true);
                DumpTruckText.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Environment") == 4)
            {
                Truck.gameObject.SetActive(true);
                RccCamera.GetComponent<RCCCarCamera>().playerCar = Truck.transform;
                Truck.transform.position = SnowTruckPosition.transform.position;
                Truck.transform.rotation = SnowTruckPosition.transform.rotation;
                Level1Snow.greenLineOn = 1;
                LevelOneSnow.gameObject.SetActive(true);
                InstructionPanel.SetActive(true);
                DumperROllerText.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Environment") == 2)
            {
                // Every train constructor ladder object is hidden before the desert level 1 layout
                // is built.
                for(int i=0;i<TrainConstructorLeaders.Length;i++)
                {
                    TrainConstructorLeaders[i].gameObject.SetActive(false);
                }

                Level1Desert.gameObject.SetActive(true);
                // Level3CityMgOn starts off here and is turned back on by the Invoke below, after
                // 2 seconds of scaled time. If the game is paused before then, the call waits
                // until time runs again.
                Level3CityMgOn.gameObject.SetActive(false);
                Crawler.transform.position = CrawlerCityPosl2l4.transform.position;
                Crawler.transform.rotation = CrawlerCityPosl2l4.transform.rotation;
                Crawler.gameObject.SetActive(true);
                TrainConstructor.gameObject.SetActive(true);
                TrainConstructor.transform.position = TrainConstStartPoint2.transform.position;
                TrainConstructor.transform.rotation = TrainConstStartPoint2.transform.rotation;
                Level2CityBricks.SetActive(true);
                Level2345CityPlainPath.SetActive(true);
                InstructionPanel.SetActive(true);
                LadderFillText.SetActive(true);
                Level2345CityPlainPath.SetActive(true);
                TowTruck2.gameObject.SetActive(true);
                TowTruck2.GetComponent<RCCCarControllerV2>().maxspeed = 30;
                RccCamera.GetComponent<RCCCarCamera>().playerCar = TowTruck2.transform;
                // Height and distance are written both to the vehicle's RCCCarCameraConfig and to
                // the RCCCarCamera itself. TowTruck2 gets 7.4 and 17.31 in each branch that drives
                // it: desert level 1, snow level 2 and city level 3.
                TowTruck2.GetComponent<RCCCarCameraConfig>().height = 7.4f;
                TowTruck2.GetComponent<RCCCarCameraConfig>().distance = 17.31f;
                RccCamera.GetComponent<RCCCarCamera>().height = 7.4f;
                RccCamera.GetComponent<RCCCarCamera>().distance = 17.31f;
                TowTruck2.transform.position = DesertTowTruckLvl1.transform.position;
                TowTruck2.transform.rotation = DesertTowTruckLvl1.transform.rotation;
                Invoke("Level3CityManagerON", 2);
            }

        }
        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)
            {
                StationTwoDesert.gameObject.SetActive(false);
                StationTwoCity.gameObject.SetActive(true);
                // FirstLeaderPickL3Fr must hold at least two elements, because indices 0 and 1 are
                // turned on directly.
                FirstLeaderPickL3Fr[0].gameObject.SetActive(true);
                FirstLeaderPickL3Fr[1].gameObject.SetActive(true);
                CityBridge1.gameObject.SetActive(false);
                CityBridge2.gameObject.SetActive(true);
                Crawler.gameObject.SetActive(true);
                TrainConstructor.gameObject.SetActive(true);
                TrainConstructor.transform.position = TrainConstStartPoint2.transform.position;
                TrainConstructor.transform.rotation = TrainConstStartPoint2.transform.rotation;
                Level2CityBricks.SetActive(true);
                Level2345CityPlainPath.SetActive(true);
                // The crawler levels use CameraLevel3 instead of the vehicle camera and keep
                // GameControl off. For this level and environment pair, OnPlayClick starts the
                // crawler by setting CrawlerForwardAnim and CameraLevel3On.Level3Play.
                CameraLevel3.gameObject.SetActive(true);
                GameControl.gameObject.SetActive(false);
                InstructionPanel.SetActive(true);
                ConstructorText.SetActive(true);
            }


            else if (PlayerPrefs.GetInt("Environment") == 3)
            {             
                // The roller uses a closer camera (height 3.91, distance 6.34) than the tow
                // trucks.
                Rolller.gameObject.SetActive(true);
                Rolller.GetComponent<RCCCarCameraConfig>().height = 3.91f;
                Rolller.GetComponent<RCCCarCameraConfig>().distance = 6.34f;
                RccCamera.GetComponent<RCCCarCamera>().height = 3.91f;
                RccCamera.GetComponent<RCCCarCamera>().distance = 6.34f;
                LevelTwos.SetActive(true);
                RccCamera.GetComponent<RCCCarCamera>().playerCar = Rolller.transform;
                Level2RollerWork.greenLineOn = 1;
                InstructionPanel.SetActive(true);
                RollerTruckText.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Environment") == 2)
            {
                FirstLeaderPickL3Fr[0].gameObject.SetActive(true);
                FirstLeaderPickL3Fr[1].gameObject.SetActive(true);
                Crawler.gameObject.SetActive(true);
                TrainConstructor.gameObject.SetActive(true);
                TrainConstructor.transform.position = TrainConstStartPoint2.transform.position;
                TrainConstructor.transform.rotation = TrainConstStartPoint2.transform.rotation;
                Level2CityBricks.SetActive(true);
                Level2345CityPlainPath.SetActive(true);
                CameraLevel3.gameObject.SetActive(true);
                GameControl.gameObject.SetActive(false);
                InstructionPanel.SetActive(true);
                ConstructorText.SetActive(true);
            }
            // This is a separate if rather than an else if. Since Environment holds a single
            // value, the outcome is the same as an else-if chain.
            if (PlayerPrefs.GetInt("Environment") == 4)
            {
                for(int i=0;i< TrainConstructorLeaders.Length;i++)
                {
                    TrainConstructorLeaders[i].gameObject.SetActive(false);
                }
                SnowBlinkConstructor.gameObject.SetActive(true);
                Level2SnowPoint.gameObject.SetActive(true);
                Crawler.gameObject.SetActive(true);
                TrainConstructor.gameObject.SetActive(true);
                TrainConstructor.transform.position = SnowTrainConstPos.transform.position;
                TrainConstructor.transform.rotation = SnowTrainConstPos.transform.rotation;
                SnowLevel2.SetActive(true);
                SnowLevelBricks.SetActive(true);
                SnowBricksOff.gameObject.SetActive(false);
                SnowBricksOff2.gameObject.SetActive(false);
                InstructionPanel.SetActive(true);
                LadderFillText.SetActive(true);
                TowTruck2.gameObject.SetActive(true);
                TowTruck2.GetComponent<RCCCarControllerV2>().maxspeed = 30;
                RccCamera.GetComponent<RCCCarCamera>().playerCar = TowTruck2.transform;
                TowTruck2.GetComponent<RCCCarCameraConfig>().height = 7.4f;
                TowTruck2.GetComponent<RCCCarCameraConfig>().distance = 17.31f;
                RccCamera.GetComponent<RCCCarCamera>().height = 7.4f;
                RccCamera.GetComponent<RCCCarCamera>().distance = 17.31f;
                TowTruck2.transform.position = SnowLevel2TowTruckPos.transform.position;
                TowTruck2.transform.rotation =SnowLevel2TowTruckPos.transform.rotation;              
                DefaultCube.gameObject.SetActive(false);
                cubefirst.gameObject.SetActive(true);
                // blocksOffLevel3 must hold at least two elements. Both are hidden here and in
                // city level 3.
                blocksOffLevel3[0].gameObject.SetActive(false);
                blocksOffLevel3[1].gameObject.SetActive(false);               
            }                    
        }
        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)
            {
                StationTwoDesert.gameObject.SetActive(false);
                StationTwoCity.gameObject.SetActive(true);
                CityBridge1.gameObject.SetActive(false);
                CityBridge2.gameObject.SetActive(true);
                // City level 3 places the crawler at its own marker, CrawlerCityPosl3. Desert
                // level 1 uses CrawlerCityPosl2l4 instead.
                Crawler.transform.position = CrawlerCityPosl3.transform.position;
                Crawler.transform.rotation = CrawlerCityPosl3.transform.rotation;
                Crawler.gameObject.SetActive(true);
                TrainConstructor.gameObject.SetActive(true);
                TrainConstructor.transform.position = TrainConstStartPoint2.transform.position;
                TrainConstructor.transform.rotation = TrainConstStartPoint2.transform.rotation;
                Level2CityBricks.SetActive(true);
                Level2345CityPlainPath.SetActive(true);
                InstructionPanel.SetActive(true);
                LadderFillText.SetActive(true);
                TowTruck2.gameObject.SetActive(true);
                TowTruck2.GetComponent<RCCCarControllerV2>().maxspeed = 30;    
                RccCamera.GetComponent<RCCCarCamera>().playerCar = TowTruck2.transform;
                TowTruck2.GetComponent<RCCCarCameraConfig>().height = 7.4f;
                TowTruck2.GetComponent<RCCCarCameraConfig>().distance = 17.31f;
                RccCamera.GetComponent<RCCCarCamera>().height = 7.4f;
                RccCamera.GetComponent<RCCCarCamera>().distance = 17.31f;
                TowTruck2.transform.position = TowTruck2Posi.transform.position;
                TowTruck2.transform.rotation = TowTruck2Posi.transform.rotation;
                DefaultCube.gameObject.SetActive(false);
                cubefirst.gameObject.SetActive(true);
                // The ON and Off variants of the level 3 city pieces are toggled as a pair, so
                // only one of them is visible.
                Level3CityON.gameObject.SetActive(true);
                Level3CityOff.gameObject.SetActive(false);
                Blockoff.gameObject.SetActive(false);
                blocksOffLevel3[0].gameObject.SetActive(false);
                blocksOffLevel3[1].gameObject.SetActive(false);
                Level3CityObj.gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Environment") == 3)
            {
                FirstLeaderPickL3Fr[0].gameObject.SetActive(true);
                FirstLeaderPickL3Fr[1].gameObject.SetActive(true);
                Crawler.gameObject.SetActive(true);
                TrainConstructor.gameObject.SetActive(true);
                TrainConstructor.transform.position = TrainConstStartPoint.transform.position;
                TrainConstructor.transform.rotation = TrainConstStartPoint.transform.rotation;
                LevelTthree.SetActive(true);
                CameraLevel3.gameObject.SetActive(true);
                GameControl.gameObject.SetActive(false);
                InstructionPanel.SetActive(true);
                ConstructorText.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Environment") == 2)
            {
                // Desert level 3 is the only branch that shows the desert version of station two.
                // Every city branch shows the city version.
                StationTwoDesert.gameObject.SetActive(true);
                StationTwoCity.gameObject.SetActive(false);
                DesertTrackl3.gameObject.SetActive(true);
                DesertRock.gameObject.SetActive(false);
                Crawler.gameObject.SetActive(true);
                TrainConstructor.gameObject.SetActive(true);
                TrainConstructor.transform.position = TrainConstStartPoint2.transform.position;
                TrainConstructor.transform.rotation = TrainConstStartPoint2.transform.rotation;
                Level2345CityPlainPath.SetActive(true);
                DesertTrailLv3.SetActive(true);
                DesertOrgLeft.gameObject.SetActive(false);
                TowTruck.gameObject.SetActive(true);
                TowTruck.GetComponent<RCCCarControllerV2>().maxspeed = 30;
                RccCamera.GetComponent<RCCCarCamera>().playerCar = TowTruck.transform;
                // TowTruck, used in desert level 3 and city level 5, gets camera height 6.12 on
                // both the vehicle config and the camera.
                TowTruck.GetComponent<RCCCarCameraConfig>().height = 6.12f;
                TowTruck.GetComponent<RCCCarCameraConfig>().distance = 15.6f;
                RccCamera.GetComponent<RCCCarCamera>().height = 6.12f;
                RccCamera.GetComponent<RCCCarCamera>().distance = 15.65f;
                TowTruck.transform.position = DesertTowTruckLvl3Pos.transform.position;
                TowTruck.transform.rotation = DesertTowTruckLvl3Pos.transform.rotation;
                InstructionPanel.SetActive(true);
                LadderFillText.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)
            {
                StationTwoDesert.gameObject.SetActive(false);
                StationTwoCity.gameObject.SetActive(true);
                FirstLeaderPickL3Fr[0].gameObject.SetActive(true);
                FirstLeaderPickL3Fr[1].gameObject.SetActive(true);
                CityBridge1.gameObject.SetActive(false);
                CityBridge2.gameObject.SetActive(true);
                Crawler.gameObject.SetActive(true);
                TrainConstructor.gameObject.SetActive(true);
                TrainConstructor.transform.position = TrainConstStartPoint2.transform.position;
                TrainConstructor.transform.rotation = TrainConstStartPoint2.transform.rotation;
                Level2CityBricks.SetActive(true);
                Level2345CityPlainPath.SetActive(true);
                CameraLevel3.gameObject.SetActive(true);
                GameControl.gameObject.SetActive(false);
                InstructionPanel.SetActive(true);
                ConstructorText.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 5)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)
            {
                
                StationTwoDesert.gameObject.SetActive(false);
                StationTwoCity.gameObject.SetActive(true);
                CityBridge1.gameObject.SetActive(true);
                CityBridge2.gameObject.SetActive(false);
                // City level 5 turns on its own layout and both Level5CityBlock objects, and hides
                // Blockoff and the right orange border.
                Level5City.gameObject.SetActive(true);
                Level5CityBlock1.gameObject.SetActive(true);
                Level5CityBlock2.gameObject.SetActive(true);
                Blockoff.gameObject.SetActive(false);

                Level2CityBricks.SetActive(true);
                Level2345CityPlainPath.SetActive(true);
                CityOrangeBorderRight.gameObject.SetActive(false);
             
                TowTruck.gameObject.SetActive(true);
                TowTruck.GetComponent<RCCCarControllerV2>().maxspeed = 30;
                RccCamera.GetComponent<RCCCarCamera>().playerCar = TowTruck.transform;
                TowTruck.GetComponent<RCCCarCameraConfig>().height = 6.12f;
                TowTruck.GetComponent<RCCCarCameraConfig>().distance = 15.6f;
                RccCamera.GetComponent<RCCCarCamera>().height = 6.12f;
                RccCamera.GetComponent<RCCCarCamera>().distance = 15.65f;
                TowTruck.transform.position = TowTruckPosition.transform.position;
                TowTruck.transform.rotation = TowTruckPosition.transform.rotation;
                InstructionPanel.SetActive(true);
                SteelRodText.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 6 || PlayerPrefs.GetInt("Level") == 11)//LevelSix
        {
            TrainStationFive.SetActive(true);
            TrackFour.SetActive(true);
            TrackThree.SetActive(true);
            PassingTrain2.SetActive(true);
            // The prefab is loaded by name and must sit under a Resources folder. Otherwise
            // Resources.Load returns null and Instantiate throws.
            Instantiate(Resources.Load("LevelSixThings"));
            // The announcement plays from the station that this branch turns on; here that is
            // station five.
            SetStationSound(5);
            // Only these timed levels set time, and start its countdown and the instruction panel.
            time = 130;
            StartCoroutine(TimeLeft());
            StartCoroutine(WaitForInstructionPanel());
        }
        else if (PlayerPrefs.GetInt("Level") == 7 || PlayerPrefs.GetInt("Level") == 13)//LevelSeven
        {
            TrainStationTwo.SetActive(true);
            TrackTwo.SetActive(true);
            TrackThree.SetActive(true);
            PassingTrain.SetActive(true);
            Instantiate(Resources.Load("LevelSevenThings"));
            if (PlayerPrefs.GetInt("Environment") == 2)
            {
                CheckPost.SetActive(true);
            }
            SetStationSound(2);
            // Levels 7/13 and 12/15 get 150 seconds, compared with 130 for levels 6/11.
            time = 150;
            StartCoroutine(TimeLeft());
            StartCoroutine(WaitForInstructionPanel());
        }

        else if (PlayerPrefs.GetInt("Level") == 12 || PlayerPrefs.GetInt("Level") == 15)//LevelEight
        {
            TrainStationOne.SetActive(true);
            TrackOne.SetActive(true);
            TrackTwo.SetActive(true);
            TrackThree.SetActive(true);
            PassingTrain.SetActive(true);
            Instantiate(Resources.Load("LevelEightThings"));
            SetStationSound(1);
            time = 150;
            StartCoroutine(TimeLeft());
            StartCoroutine(WaitForInstructionPanel());
        }       
        // Background music is chosen on every load, including level and environment pairs that
        // match no branch above.
        SetBgMusic();
    }

    /// <summary>
    /// This is the target of the Invoke in desert level 1. Invoke finds it by its name string, so
    /// renaming this method makes that call fail at run time rather than at compile time.
    /// </summary>
    void Level3CityManagerON()
    {
        Level3CityMgOn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows the play UI and instructions 5 seconds after it starts, in scaled time. Awake starts it
    /// in the timed levels.
    /// </summary>
    IEnumerator WaitForInstructionPanel()
    {
        yield return new WaitForSeconds(5);
        PlayPanel.SetActive(true);
        InstructionPanel.SetActive(true);
    }

    /// <summary>
    /// Counts down the time field once per second and shows the value in TimeText. For example,
    /// with 130 the text first reads 129 after 5 + 1 seconds, and it reaches 0 after 135 seconds of
    /// scaled time.
    /// </summary>
    IEnumerator TimeLeft()
    {
        // This waits the same 5 seconds as WaitForInstructionPanel, so the count starts when the
        // play panel appears.
        yield return new WaitForSeconds(5);
        while (true)
        {
            yield return new WaitForSeconds(1);

            time = time - 1;
            TimeText.text = time.ToString();

            // At exactly 0 the fail panel and the "times up" text appear. GameObject.Find skips
            // inactive objects, so TimesUpText has to be active in the hierarchy at this moment.
            // The time scale then drops to 0, which stops the next WaitForSeconds from finishing,
            // so no further ticks happen while it stays 0.
            if (time == 0)
            {
                LevelFailPanel.SetActive(true);
                GameObject.Find("TimesUpText").GetComponent<Text>().enabled = true;
                Time.timeScale = 0;
            }
        }
    }


    /// <summary>
    /// Hides the control object in use for the current Level and Environment pair, then shows the
    /// pause panel and stops time. OnResume turns the same objects back on, so a change to one of
    /// these branches needs the same change in the other.
    /// </summary>
    public void OnPause()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
        }

        // In level 1, every environment drives a vehicle through GameControl, so each environment
        // hides it.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)//city
            {
                GameControl.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Environment") == 2)//desert
            {
                GameControl.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Environment") == 3)//forest
            {
                GameControl.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Environment") == 4)//Snow
            {
                GameControl.gameObject.SetActive(false);
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)//city
            {
                // The crawler controls are hidden only when Level3BlockManage.TrainConstBtn is 1.
                // OnResume shows them again under the same test.
                if (Level3BlockManage.TrainConstBtn == 1)
                {
                    CrawlerControl.gameObject.SetActive(false);
                }               
            }
            else if (PlayerPrefs.GetInt("Environment") == 2)//desert
            {
                if (Level3BlockManage.TrainConstBtn == 1)
                {
                    CrawlerControl.gameObject.SetActive(false);
                }
            }
            else if (PlayerPrefs.GetInt("Environment") == 3)//forest
            {
                GameControl.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Environment") == 4)//snow
            {
            }
            
        }
        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)//city
            {                
                GameControl.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Environment") == 2)//desert
            {
                // When Level5.LiftControlTrue is 1, the lift controls are hidden along with
                // GameControl. Otherwise only GameControl is hidden.
                if (Level5.LiftControlTrue == 1)
                {
                    LiftControl.gameObject.SetActive(false);
                    GameControl.gameObject.SetActive(false);
                }
                else
                {
                    GameControl.gameObject.SetActive(false);
                }

            }
            else if (PlayerPrefs.GetInt("Environment") == 3)//forest
            {
                if (Level3BlockManage.TrainConstBtn == 1)
                {
                    CrawlerControl.gameObject.SetActive(false);
                }
            }
            else if (PlayerPrefs.GetInt("Environment") == 4)//snow
            {
                GameControl.gameObject.SetActive(false);
            }

        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)//city
            {              
                
            }
           
        }
        else if (PlayerPrefs.GetInt("Level") == 5 && PlayerPrefs.GetInt("Environment") == 1)
        {
            if (Level5.LiftControlTrue == 1)
            {
                LiftControl.gameObject.SetActive(false);
                GameControl.gameObject.SetActive(false);
            }
            else
            {
                GameControl.gameObject.SetActive(false);
            }
        }
        PlayPanel.SetActive(false);
        PausePanel.SetActive(true);
        // A time scale of 0 also halts the TimeLeft countdown and any pending Invoke, because both
        // run on scaled time.
        Time.timeScale = 0;
    }

    /// <summary>
    /// Mirrors OnPause: it shows again the controls that OnPause hid for the same Level and
    /// Environment pair, swaps the panels back and restores normal time.
    /// </summary>
    public void OnResume()
    {
        // Two of the native banners that Awake also removes are cleared again when play resumes.
        admob.Admob.Instance().removeNativeBanner("small");
        admob.Admob.Instance().removeNativeBanner("small1");
       
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)//city
            {
                GameControl.gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Environment") == 2)//desert
            {
                GameControl.gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Environment") == 3)//forest
            {
                GameControl.gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Environment") == 4)//Snow
            {
                GameControl.gameObject.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)//city
            {
                if (Level3BlockManage.TrainConstBtn == 1)
                {
                    CrawlerControl.gameObject.SetActive(true);
                }
            }
            else if (PlayerPrefs.GetInt("Environment") == 2)//desert
            {
                if (Level3BlockManage.TrainConstBtn == 1)
                {
                    CrawlerControl.gameObject.SetActive(true);
                }
            }
            else if (PlayerPrefs.GetInt("Environment") == 3)//forest
            {
                GameControl.gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Environment") == 4)//snow
            {
            }

        }
        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)//city
            {                
                GameControl.gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Environment") == 2)//desert
            {
                if (Level5.LiftControlTrue == 1)
                {
                    LiftControl.gameObject.SetActive(true);
                    GameControl.gameObject.SetActive(true);
                }
                else
                {
                    GameControl.gameObject.SetActive(true);
                }
            }
            else if (PlayerPrefs.GetInt("Environment") == 3)//forest
            {
                if (Level3BlockManage.TrainConstBtn == 1)
                {
                    CrawlerControl.gameObject.SetActive(true);
                }
            }
            else if (PlayerPrefs.GetInt("Environment") == 4)//snow
            {
                GameControl.gameObject.SetActive(true);
            }

        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)//city
            {
                
            }

        }
        else if (PlayerPrefs.GetInt("Level") == 5 && PlayerPrefs.GetInt("Environment") == 1)
        {
            if (Level5.LiftControlTrue == 1)
            {
                LiftControl.gameObject.SetActive(true);
                GameControl.gameObject.SetActive(true);
            }
            else
            {
                GameControl.gameObject.SetActive(true);
            }
        }
        PausePanel.SetActive(false);
        PlayPanel.SetActive(true);
        // Restoring the time scale to 1 lets the TimeLeft countdown resume from where it stopped.
        Time.timeScale = 1;
    }

    /// <summary>
    /// Sets MainMenu.restart to 1 and then loads the MainMenu scene. OnNextLevelClick loads the
    /// same scene without setting the flag, so the flag is the only difference between the two.
    /// </summary>
    public void OnRestart()
    {
        MainMenu.restart = 1;
        Application.LoadLevel("MainMenu");
    }

    public void OnNextLevelClick()
    {
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// Plays a random announcement on the AudioSource of the given station. Random.Range with
    /// integer bounds excludes the upper one, so j is 0, 1 or 2 and StationSound needs at least
    /// three clips. Awake passes 5, 2 or 1, and a number with no branch plays nothing.
    /// </summary>
    void SetStationSound(int Station)
    {
        j = Random.Range(0, 3);

        if (Station == 1)
        {
            StationOneAnnouncement.clip = StationSound[j];
            StationOneAnnouncement.Play();
        }
        else if (Station == 2)
        {
            StationTwoAnnouncement.clip = StationSound[j];
            StationTwoAnnouncement.Play();
        }
        else if (Station == 3)
        {
            StationThreeAnnouncement.clip = StationSound[j];
            StationThreeAnnouncement.Play();
        }
        else if (Station == 5)
        {
            StationFiveAnnouncement.clip = StationSound[j];
            StationFiveAnnouncement.Play();
        }
    }

    void SetBgMusic()
    {
        // k is 0 or 1, so BackGroundMusics needs at least two clips. Play starts the chosen clip
        // from the beginning.
        k = Random.Range(0, 2);
        BackGroundMusic.clip = BackGroundMusics[k];
        BackGroundMusic.Play();
    }

    /// <summary>
    /// Each press moves the view one step: cockpit to orbit to passenger view and back to cockpit.
    /// i starts at 0 on every load, so the cycle assumes the cockpit camera is the enabled one at
    /// the start. All three cameras are found by name and must be active objects.
    /// </summary>
    public void OnChangeCamView()
    {
        if (i == 0)
        {
            GameObject.Find("CockpitCam").gameObject.GetComponent<Camera>().enabled = false;
            GameObject.Find("OrbitCam").gameObject.GetComponent<Camera>().enabled = true;
            i++;
        }
        else if (i == 1)
        {
            GameObject.Find("OrbitCam").gameObject.GetComponent<Camera>().enabled = false;
            GameObject.Find("PassengerViewCam").gameObject.GetComponent<Camera>().enabled = true;
            i++;
        }
        else if (i == 2)
        {
            GameObject.Find("PassengerViewCam").gameObject.GetComponent<Camera>().enabled = false;
            GameObject.Find("CockpitCam").gameObject.GetComponent<Camera>().enabled = true;
            i = 0;
        }

    }

    /// <summary>
    /// Loads the Loading_Construction scene by name. Like the other scene loads here, it needs that
    /// scene to be in the build.
    /// </summary>
    public void OnHomeClick()
    {
        Application.LoadLevel("Loading_Construction");
    }

    /// <summary>
    /// Replaces the terrain's texture layers with one layer per SnowTex entry, in array order. Each
    /// layer paints where its matching alphamap channel has weight, so the array order decides
    /// which texture covers which painted area. The directional light, found by its name, is dimmed
    /// to 0.5.
    /// </summary>
    void ChangeTexturesForSnow()
    {
        SplatPrototype[] newSplatPrototypes;
        newSplatPrototypes = new SplatPrototype[SnowTex.Length];
        for (int i = 0; i < SnowTex.Length; i++)
        {
            newSplatPrototypes[i] = new SplatPrototype();
            newSplatPrototypes[i].texture = SnowTex[i];
        }
        trn.terrainData.splatPrototypes = newSplatPrototypes;
        GameObject.Find("Directional Light").GetComponent<Light>().intensity = 0.5f;
    }

    /// <summary>
    /// This is the forest counterpart of ChangeTexturesForSnow, built from ForestTex, and it is
    /// called for Environment 3. It dims the light to the same 0.5.
    /// </summary>
    void ChangeTexturesForForest()
    {
        SplatPrototype[] newSplatPrototypes;
        newSplatPrototypes = new SplatPrototype[ForestTex.Length];
        for (int i = 0; i < ForestTex.Length; i++)
        {
            newSplatPrototypes[i] = new SplatPrototype();
            newSplatPrototypes[i].texture = ForestTex[i];
        }
        trn.terrainData.splatPrototypes = newSplatPrototypes;
        GameObject.Find("Directional Light").GetComponent<Light>().intensity = 0.5f;
    }

    /// <summary>
    /// Polls rollerON every frame. Only the city and snow environments act on it and reset it, so
    /// in the other environments the flag stays 1 and nothing happens.
    /// </summary>
    void Update()
    {
        // In the city, the truck section is hidden and the roller section shown. The roller,
        // already parked by Awake, is activated and the camera moves to it.
        if (rollerON == 1)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)
            {
                print("LC3");
                SRollerOff.gameObject.SetActive(false);
                Level1CityRoller.gameObject.SetActive(true);
                LevelOneCity.gameObject.SetActive(false);
                Truck.gameObject.SetActive(false);
                Rolller.gameObject.SetActive(true);
                RccCamera.GetComponent<RCCCarCamera>().playerCar = Rolller.transform;
                rollerON = 0;
            }
            // In snow the roller was never placed by Awake, so it is moved to SnowRollerPosition
            // here. rollerSnowactive and EndPointCollide.flag are also raised for this case.
            if (PlayerPrefs.GetInt("Environment") == 4)
            {
                print("LC3");
                rollerSnowactive = 1;
                EndPointCollide.flag = true;
                SRollerOff.gameObject.SetActive(false);
                Level1SnowRoller.gameObject.SetActive(true);
                LevelOneSnow.gameObject.SetActive(false);
                Truck.gameObject.SetActive(false);
                Rolller.gameObject.SetActive(true);
                Rolller.transform.position = SnowRollerPosition.transform.position;
                Rolller.transform.rotation = SnowRollerPosition.transform.rotation;
                RccCamera.GetComponent<RCCCarCamera>().playerCar = Rolller.transform;
                rollerON = 0;
            }

        }
    }

    /// <summary>
    /// Closes the instructions and starts the level's controls. Vehicle levels set
    /// TimeControl.StopLevelTime to 1 and enable GameControl. Crawler levels instead set
    /// CrawlerForwardAnim and CameraLevel3On.Level3Play. The timed station levels match no branch
    /// and only hide the two texts.
    /// </summary>
    public void OnPlayClick()
    {
        InstructionPanel.SetActive(false);
        LoadPassengerText.SetActive(false);

        if (PlayerPrefs.GetInt("Level") == 1)
        {
            SliderHand.SetActive(true);
            
            // This test covers all four environments, so level 1 always enables GameControl for
            // any valid Environment value.
            if (PlayerPrefs.GetInt("Environment") == 3 || PlayerPrefs.GetInt("Environment") == 1 || PlayerPrefs.GetInt("Environment") == 4 || PlayerPrefs.GetInt("Environment") == 2)
            {
                TimeControl.StopLevelTime = 1;
                GameControl.gameObject.SetActive(true);
            }

        }
        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            // SliderHand is shown in level 2 for every environment, before the per-environment
            // branches below.
            SliderHand.SetActive(true);
            if (PlayerPrefs.GetInt("Environment") == 1)
            {
                CrawlerForwardAnim = 1;
                CameraLevel3On.Level3Play = 1;
            }            
            if (PlayerPrefs.GetInt("Environment") == 3 || PlayerPrefs.GetInt("Environment") == 4)
            {
                TimeControl.StopLevelTime = 1;
                GameControl.gameObject.SetActive(true);
            }

            if (PlayerPrefs.GetInt("Environment") == 2)
            {
                CrawlerForwardAnim = 1;
                CameraLevel3On.Level3Play = 1;
            }
        }
        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)
            {
                TimeControl.StopLevelTime = 1;
                GameControl.gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Environment") == 2)
            {
                TimeControl.StopLevelTime = 1;
                GameControl.gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Environment") == 3)
            {
                CrawlerForwardAnim = 1;
                CameraLevel3On.Level3Play = 1;
            }
            
        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            if (PlayerPrefs.GetInt("Environment") == 1)
            {
                CrawlerForwardAnim = 1;
                CameraLevel3On.Level3Play = 1;
            }

        }
        else if (PlayerPrefs.GetInt("Level") == 5 && PlayerPrefs.GetInt("Environment") == 1)
        {
            TimeControl.StopLevelTime = 1;
            GameControl.gameObject.SetActive(true);

        }
    }

    /// <summary>
    /// Closes the instructions and makes sure time is running, without touching the level controls
    /// that OnPlayClick handles.
    /// </summary>
    public void OnTrainControlTutorialPlayClick()
    {        
        InstructionPanel.SetActive(false);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Does the same as OnRestart: it sets MainMenu.restart and loads MainMenu.
    /// </summary>
    public void OnLevelCompleteReplay()
    {
        MainMenu.restart = 1;
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// Steps all four vehicles through three steering modes together, so the mode carries over when
    /// Update or Awake changes the driven vehicle. For example, from 0 one press turns both modes
    /// off, a second turns on the wheel and a third turns on the accelerometer and wraps to 0. Each
    /// vehicle needs an RCCCarControllerV2, and GetComponent finds it on inactive vehicles too.
    /// </summary>
    public void sterring_switch()
    {
        if (sterring == 0)
        {
            Truck.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
            Truck.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            Rolller.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
            Rolller.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            TowTruck.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
            TowTruck.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            TowTruck2.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
            TowTruck2.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;           
            sterring = sterring + 1;

        }
        else if (sterring == 1)
        {
            Truck.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
            Truck.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
            Rolller.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
            Rolller.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
            TowTruck.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
            TowTruck.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
            TowTruck2.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
            TowTruck2.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
             
            sterring = sterring + 1;
        }
        else
        {
            Truck.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
            Truck.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            Rolller.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
            Rolller.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            TowTruck.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
            TowTruck.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            TowTruck2.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
            TowTruck2.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            sterring = 0;
        }
       
    }
   
}
