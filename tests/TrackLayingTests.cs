/*
 * Plays the track-laying level and checks its timeline. Each reported drop places the next track
 * piece, and the lift, the tow cylinder and the next blinking markers follow on a fixed schedule.
 * The city and desert environments use separate marker and track arrays. The city run unlocks
 * Level8. The desert run unlocks Level11 and then runs the train. Other tests cover the tow
 * camera, the extra hook move and the level clock.
 */
using UnityEngine;
using Xunit;

public class TrackLayingTests : GameTest
{
    /// <summary>
    /// Starts the given level and environment and returns the Level5 component that manages the
    /// pieces.
    /// </summary>
    static Level5 Track(int level, int environment)
    {
        GamePlayTests.Play(level, environment);
        return GameObject.Find("Level5").GetComponent<Level5>();
    }

    /// <summary>
    /// A piece dropped in the right spot, as the drop trigger reports it, then the lift's rise, the
    /// crane's return and the next markers 2 s after the drop.
    /// </summary>
    static void Drop()
    {
        Do("Level5.RightTrailStatus 1");
        Wait(2.08);
    }

    [Fact]
    public void CityPlacesFourPiecesAndCompletesUnlockingLevelEight()
    {
        Level5 track = Track(5, 1);
        // In the city only the first piece's markers show at the start.
        Assert.True(track.Blink[0].activeSelf);
        Assert.True(track.Hitcheck[0].activeSelf);
        for (int piece = 0; piece < 4; piece++)
        {
            Do("Level5.RightTrailStatus 1");
            Assert.True(track.TrailTrack[piece].activeSelf);
            Assert.False(track.Blink[piece].activeSelf);
            Assert.False(track.Hitcheck[piece].activeSelf);
            Assert.False(track.LiftTrailTrack.activeSelf);
            // The extra-move button appears after the first and third pieces only. The test hides
            // it so that the next check starts from false.
            Assert.Equal(piece == 0 || piece == 2, track.extraMoveButton.activeSelf);
            track.extraMoveButton.SetActive(false);
            Wait(1.5);
            // By 1.5 s the lift is back down and the tow cylinder is at its rest position. The
            // lift and its control return for every piece but the last.
            Assert.Equal(0, UpDownRailTrack.UpTs);
            Assert.Equal(track.TowTruckCylndrPos.transform.position, track.TowTruckCylinder.transform.position);
            Assert.Equal(piece < 3, track.LiftTrailTrack.activeSelf);
            Assert.Equal(piece < 3, track.liftcontrol.activeSelf);
            Assert.False(piece < 3 && track.Blink[piece + 1].activeSelf);
            Wait(0.5);
            // The next piece's markers only show between 1.5 s and 2 s after the drop.
            Assert.Equal(piece < 3, piece < 3 && track.Blink[piece + 1].activeSelf && track.Hitcheck[piece + 1].activeSelf);
        }
        GameObject panel = GameObject.Find("GameManager").GetComponent<GameManager>().LevelCompletePanel;
        // The completion panel appears between 4.8 s and 5.1 s after the last piece's 2 s wait.
        Wait(4.8);
        Assert.False(panel.activeSelf);
        Wait(0.3);
        Assert.True(panel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Level8"));
    }

    [Fact]
    public void DesertShowsOnlyDesertMarkersThenRunsTheTrainAndCompletes()
    {
        Level5 track = Track(3, 2);
        GameObject train = GameObject.Find("Train");
        GameObject panel = GameObject.Find("GameManager").GetComponent<GameManager>().LevelCompletePanel;
        for (int piece = 0; piece < 4; piece++)
        {
            // Environment 2 shows all four desert markers at once and no city markers.
            Assert.True(track.DesertBlink[piece].activeSelf);
            Assert.True(track.DesertHitcheck[piece].activeSelf);
            Assert.False(track.Blink[piece].activeSelf);
            Assert.False(track.Hitcheck[piece].activeSelf);
            Drop();
            Assert.True(track.DesertTrailTrack[piece].activeSelf);
            Assert.Equal(piece == 0 || piece == 2, track.extraMoveButton.activeSelf);
            track.extraMoveButton.SetActive(false);
        }
        Assert.True(track.cameraRound.activeSelf);
        // Level11 is unlocked as soon as the fourth piece lands, before the train runs.
        Assert.Equal(1, PlayerPrefs.GetInt("Level11"));
        Vector3 start = train.transform.position;
        Wait(6.8);
        Assert.Equal(start, train.transform.position);
        Wait(0.2);
        // Counted from the fourth drop's wait, the train starts between 6.8 s and 7 s, and the
        // round camera is off by 19 s.
        Assert.NotEqual(start, train.transform.position);
        Wait(12);
        Assert.False(track.cameraRound.activeSelf);
        Wait(5.1);
        Vector3 stop = train.transform.position;
        Wait(1);
        // The train has stopped by 24.1 s, and the panel shows between 25.1 s and 29.2 s.
        Assert.Equal(stop, train.transform.position);
        Assert.False(panel.activeSelf);
        Wait(4.1);
        Assert.True(panel.activeSelf);
        // The desert run does not unlock Level8.
        Assert.Equal(0, PlayerPrefs.GetInt("Level8"));
    }

    [Fact]
    public void TowCameraShowsTheLiftControlAndAnimatesForFiveSeconds()
    {
        Level5 track = Track(5, 1);
        track.cube.SetActive(true);
        Level5.TowCameraStatus = 1;
        Wait(0.02);
        // The flag is read within one frame and raises LiftControlTrue, which shows the lift
        // control and hides the cube.
        Assert.Equal(1, Level5.LiftControlTrue);
        Assert.True(track.liftcontrol.activeSelf);
        Assert.False(track.cube.activeSelf);
        Assert.True(track.TowTruckCamera.activeSelf);
        Animator animator = track.TowTruckCamera.GetComponent<Animator>();
        Assert.True(animator.enabled);
        Wait(4.9);
        Assert.True(animator.enabled);
        Wait(0.2);
        // The tow camera's Animator stays enabled for between 4.9 s and 5.1 s, then turns off.
        Assert.False(animator.enabled);
    }

    [Fact]
    public void ExtraMoveShowsTheLargeBlockAndMovesTheHookOn()
    {
        Level5 track = Track(5, 1);
        // The extra-move button only appears after the first drop, so the test drops a piece
        // first.
        Drop();
        Do("Level5.ExtraMoveButton");
        Assert.True(track.LargeBlock.activeSelf);
        Assert.False(track.extraMoveButton.activeSelf);
        Assert.Equal(1, HookForward.moveExtra);
        Wait(2);
        // Within 2 s the hook reaches its ExtraPoint and HookForward clears moveExtra.
        Assert.Equal(0, HookForward.moveExtra);
        Assert.Equal(track.hook.GetComponent<HookForward>().ExtraPoint.position, track.hook.transform.position);
    }

    [Fact]
    public void PlayStartsTheLevelClockInWholeSeconds()
    {
        PlayUI ui = GamePlayTests.Play(5, 1);
        Wait(2);
        // The clock stays blank until play is clicked.
        Assert.Equal("", ui.TimeText.text);
        Do("PlayUI.OnPlayClick");
        Wait(3);
        // After 3 s it shows 3, a whole number with no fraction.
        Assert.Equal("3", ui.TimeText.text);
    }
}
