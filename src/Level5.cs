/*
 * Runs a four-step track-laying sequence for city level 5 (Environment 1) and desert level 3
 * (Environment 2). The shared index i points at the marker, hit zone and track piece in use. Other
 * scripts set the static flags RightTrailStatus, TowCameraStatus and UpDownRailTrack.UpTs. Update
 * and FixedUpdate each act on a flag once and clear it. Timed Invoke calls then reveal the next
 * markers, run the tow-truck camera and finish the level, so renaming those methods silently
 * breaks the sequence.
 */
using UnityEngine;

public class Level5 : MonoBehaviour
{
    public GameObject[] Blink;
    public GameObject[] DesertBlink;
    public GameObject[] Hitcheck;
    public GameObject[] DesertHitcheck;
    public GameObject cameraRound;
    /// <summary>
    /// Counts placed pieces in step with i, so it always holds the same value when used as the
    /// hit-zone index.
    /// </summary>
    int rightT;
    public static int i;
    public GameObject[] TrailTrack;
    public GameObject[] DesertTrailTrack;
    public GameObject Blink1City;
    public GameObject Blink2City;
    public GameObject Blink2Desert;
    public GameObject Blink1Desert;
    public GameObject[] TruckTrack;
    public GameObject TowTruckCamera;
    public GameObject LiftTrailTrack;
    public GameObject stoppingPoint2;
    public GameObject TowTruckCylinder;
    public GameObject TowTruckCylndrPos;
    public GameObject firstSTopTruck;
    public GameObject cube;
    public GameObject liftcontrol;
    public GameObject extraMoveButton;
    public GameObject LargeBlock;
    public GameObject stopingpoint;
    public GameObject hook;
    public GameObject hookPos;
    public GameObject hookPos2;
    public GameObject hockPosTop;
    public GameObject hookTopSide;
    public GameObject Blackwire;
    public static int RightTrailStatus = 0;
    public static int TowCameraStatus;
    public static int LiftControlTrue;
    // Use this for initialization
    void Start()
    {
        // The statics keep their values between scene loads, so each is reset here before the
        // level can react to them.
        LiftControlTrue = 0;
        i = 0;
        TowCameraStatus = 0;
        rightT = 0;
        RightTrailStatus = 0;
        if (PlayerPrefs.GetInt("Level") == 5 && PlayerPrefs.GetInt("Environment") == 1)
        {
            TowTruckCylinder.transform.position = TowTruckCylndrPos.transform.position;
            TowTruckCylinder.transform.rotation = TowTruckCylndrPos.transform.rotation;
            Blink[i].gameObject.SetActive(true);
            extraMoveButton.gameObject.SetActive(false);
            Hitcheck[i].gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 3 && PlayerPrefs.GetInt("Environment") == 2)
        {
            print("abss");
            extraMoveButton.gameObject.SetActive(false);
            DesertBlink[i].gameObject.SetActive(true);
            DesertHitcheck[i].gameObject.SetActive(true);
        }

    }

    // Update is called once per frame
    void Update()
    {

        // Handled once per request: clearing the flag afterwards stops the camera from restarting
        // every frame.
        if (TowCameraStatus == 1)
        {
            LiftControlTrue = 1;
            liftcontrol.gameObject.SetActive(true);
            cube.gameObject.SetActive(false);
            TowTruckCameraControl();
            TowCameraStatus = 0;

        }
        // A value of 2 means the lift cycle has finished and the tow rig must return to its start
        // before the next piece.
        if (UpDownRailTrack.UpTs == 2)
        {
            StartingCylinderPos();
            UpDownRailTrack.UpTs = 0;
        }
    }
    void FixedUpdate()
    {
        // One correct placement advances the sequence by one piece; the flag is cleared at the end
        // so one placement never counts twice.
        if (RightTrailStatus == 1)
        {
            //------------------------------------------------------------Desert
            if (PlayerPrefs.GetInt("Level") == 3)
            {
                // On level 3 with any other environment, nothing happens and the flag is simply
                // cleared.
                if (PlayerPrefs.GetInt("Environment") == 2)
                {
                    DesertTrailTrack[i].gameObject.SetActive(true);
                    DesertBlink[i].gameObject.SetActive(false);
                    DesertHitcheck[i].gameObject.SetActive(false);
                    LiftTrailTrack.gameObject.SetActive(false);
                    TruckTrack[i].gameObject.SetActive(false);
                    LargeBlock.gameObject.SetActive(false);
                    // Checked before the increment, so the extra-move button appears after the
                    // first and third pieces are placed.
                    if (i == 0 || i == 2)
                    {
                        extraMoveButton.gameObject.SetActive(true);
                    }
                    liftcontrol.gameObject.SetActive(false);
                    // Sets UpTs to 1 here; the later value 2 tells Update to reset the cylinder.
                    UpDownRailTrack.down = 2;
                    UpDownRailTrack.UpTs = 1;
                    i++;
                    rightT = rightT + 1;
                    // After the fourth piece, i is 4 and there is no next marker, so the desert
                    // ending runs through cameraMoveON instead.
                    if (i < 4)
                    {
                        Invoke("NextRailTrackOn", 2f);
                    }
                    if (i == 2)
                    {
                        Blink2Desert.gameObject.SetActive(true);
                        Blink1Desert.gameObject.SetActive(false);
                        print("i" + i);
                        againStart();
                        stoppingPoint2.gameObject.SetActive(false);

                    }
                    if (i == 4)
                    {
                        againStart();
                        Invoke("cameraMoveON", 1f);
                    }
                }
            }
            else
            {
                // The city branch always schedules NextRailTrackOn; when i reaches 4 that call
                // takes its else path and completes the level.
                TrailTrack[i].gameObject.SetActive(true);
                Blink[i].gameObject.SetActive(false);
                Hitcheck[i].gameObject.SetActive(false);
                LiftTrailTrack.gameObject.SetActive(false);
                TruckTrack[i].gameObject.SetActive(false);
                LargeBlock.gameObject.SetActive(false);
                if (i == 0 || i == 2)
                {
                    extraMoveButton.gameObject.SetActive(true);
                }
                liftcontrol.gameObject.SetActive(false);
                UpDownRailTrack.down = 2;
                UpDownRailTrack.UpTs = 1;
                i++;
                rightT = rightT + 1;
                Invoke("NextRailTrackOn", 2f);
                // Example: placing the second piece makes i go from 1 to 2, so the second city
                // blink marker replaces the first and the tow camera plays again.
                if (i == 2 || i == 4)
                {
                    Blink2City.gameObject.SetActive(true);
                    Blink1City.gameObject.SetActive(false);
                    print("i" + i);
                    againStart();
                    stopingpoint.gameObject.SetActive(false);

                }
            }
            RightTrailStatus = 0;
        }
    }
    /// <summary>
    /// Desert ending. It unlocks Level11 and shows the orbiting camera for 20 seconds. At 8 seconds
    /// it starts the train, which stops 17 seconds later; completion follows 22 seconds after the
    /// train starts, about 30 seconds in all.
    /// </summary>
    void cameraMoveON()
    {
        TimeControl.StopLevelTime = 0;
        PlayerPrefs.SetInt("Level11", 1);
        Invoke("CameraStops", 20f);
        Invoke("TraimMove", 8f);
        cameraRound.gameObject.SetActive(true);
    }
    void TraimMove()
    {
        Invoke("LevelCompleteStatus", 22f);
        TrainMove.drive = 3;
        Invoke("TrainStop", 17f);
    }
    void CameraStops()
    {
        cameraRound.gameObject.SetActive(false);
    }
    void TrainStop()
    {
        TrainMove.drive = 0;
    }
    void StartingCylinderPos()
    {
        Blackwire.gameObject.SetActive(false);
        TowTruckCylinder.transform.position = TowTruckCylndrPos.transform.position;
        TowTruckCylinder.transform.rotation = TowTruckCylndrPos.transform.rotation;
        // Odd counts (1, 3) use the first hook anchor and even counts (2, 4) the second; at 0 the
        // hook is left where it is.
        if (i == 1 || i == 3)
        {
            hook.transform.position = hookPos.transform.position;
        }
        if (i == 2 || i == 4)
        {
            hook.transform.position = hookPos2.transform.position;
        }
        hookTopSide.transform.position = hockPosTop.transform.position;
        // Once all four pieces are laid, the lift controls stay hidden.
        if (i < 4)
        {
            liftcontrol.gameObject.SetActive(true);

            LiftTrailTrack.gameObject.SetActive(true);
        }

    }
    /// <summary>
    /// cylinder 
    /// </summary>
    void StopCylinder()
    {
        LiftTrailTrack.gameObject.SetActive(true);
        // Stopping the animation and disabling the component together keeps the cylinder from
        // resuming its clip.
        TowTruckCylinder.GetComponent<Animation>().Stop();
        TowTruckCylinder.GetComponent<Animation>().enabled = false;

    }
    void NextRailTrackOn()
    {
        // i has already been incremented, so this turns on the marker for the next piece, 2
        // seconds after the placement.
        if (i < 4)
        {
            if (PlayerPrefs.GetInt("Level") == 3 && PlayerPrefs.GetInt("Environment") == 2)
            {

                DesertBlink[i].gameObject.SetActive(true);
                DesertHitcheck[rightT].gameObject.SetActive(true);
            }
            else
            {
                // The city markers are switched on only outside the desert level.
                Blink[i].gameObject.SetActive(true);
                Hitcheck[rightT].gameObject.SetActive(true);
            }

        }
        else
        {
            LiftTrailTrack.gameObject.SetActive(false);
            // The city ending gives 5 more seconds before completion.
            Invoke("LevelCompleteStatus", 5f);

        }
    }
    public void TowTruckCameraControl()
    {
        TowTruckCamera.gameObject.SetActive(true);
        TowTruckCamera.gameObject.GetComponent<Animator>().enabled = true;
        // Only the animator is switched off after 5 seconds, so the camera stays active at its
        // final pose.
        Invoke("ComeraStop", 5f);
    }
    void LevelCompleteStatus()
    {
        // Only the city variant unlocks Level8; the desert variant unlocks Level11 in
        // cameraMoveON.
        if (PlayerPrefs.GetInt("Level") == 5 && PlayerPrefs.GetInt("Environment") == 1)
        {
            PlayerPrefs.SetInt("Level8", 1);
        }
        GameManager.LevelCompleteStatus = 1;
    }
    void ComeraStop()
    {
        TowTruckCamera.gameObject.GetComponent<Animator>().enabled = false;

    }
    void againStart()
    {
        TowTruckCamera.gameObject.GetComponent<Animator>().enabled = true;
        // Unlike ComeraStop, the delayed call also deactivates the camera object.
        Invoke("ComeraStopComplete2", 6f);
    }
    void ComeraStopComplete2()
    {
        TowTruckCamera.gameObject.GetComponent<Animator>().enabled = false;
        TowTruckCamera.gameObject.SetActive(false);
    }
    public void ExtraMoveButton()
    {
        // The large block is hidden again on the next placement in FixedUpdate.
        LargeBlock.gameObject.SetActive(true);
        extraMoveButton.gameObject.SetActive(false);
        HookForward.moveExtra = 1;
    }
}
