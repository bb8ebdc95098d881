/*
 * Drives single scene components in a running level: each test starts play with
 * GamePlayTests.Play, triggers input or sets shared static flags, lets time pass with Wait, and
 * checks transforms, UI text or active states. Static flags on the component classes are not tied
 * to a test, so tests that read them set them first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneComponentTests : GameTest
{
    [Fact]
    public void CrawlerRunsForwardWhileHeldUntilItHitsThenBacksUpOnRelease()
    {
        // Both flags are static, so a value left by an earlier test would start the crawler moving
        // on its own.
        MoveCrawler.isRacePressed = MoveCrawler.isBackPressed = false;
        PlayUI ui = GamePlayTests.Play(2, 1);
        Transform crawler = ui.Crawler.transform;
        float start = crawler.position.z;
        Do("MoveCrawler.onPointerDownRaceButton");
        Wait(1);
        // One second held gives about 10 units forward, so roughly 10 units per second.
        Assert.InRange(crawler.position.z - start, 9.5f, 10.5f);
        MoveCrawler.hitcheck = true;
        float hit = crawler.position.z;
        Wait(0.5);
        // Once hitcheck is set, the crawler holds its position even though the race button is
        // still down.
        Assert.Equal(hit, crawler.position.z);
        Do("MoveCrawler.onPointerUpRaceButton");
        Wait(1);
        // Releasing backs it up about 4 units in one second, so reversing is slower than running
        // forward.
        Assert.InRange(hit - crawler.position.z, 3.8f, 4.2f);
    }

    [Fact]
    public void DragOrbitsTheCameraRoundItsTargetWithThePitchClamped()
    {
        PlayUI ui = GamePlayTests.Play(1, 1);
        Transform camera = GameObject.Find("OrbitCam").transform;
        Vector3 target = ui.Truck.transform.position;
        // The camera starts 10 units straight behind the truck.
        Assert.Equal(target + new Vector3(0, 0, -10), camera.position);
        Do("drag 1 0");
        double yaw = 5 * Math.PI / 180;
        // One unit of drag turns the yaw by 5 degrees, and the camera stays on a circle of radius
        // 10: (-10 sin 5°, 0, -10 cos 5°) from the target.
        Assert.Equal(target + new Vector3((float)(-10 * Math.Sin(yaw)), 0, (float)(-10 * Math.Cos(yaw))), camera.position);
        Assert.Equal(5, camera.eulerAngles.y, 3);
        Do("drag 0 -100");
        // 100 units at 5 degrees each would be 500 degrees of pitch, but it stops at 80.
        Assert.Equal(80, camera.eulerAngles.x, 3);
        Assert.Equal(10 * Math.Sin(80 * Math.PI / 180), camera.position.y - target.y, 3);
        // Two touches at once, with only the first one moving by 1, still turn the yaw by another
        // 5 degrees within one frame.
        Input.touches = new[] { new Touch { fingerId = 3, phase = TouchPhase.Moved, deltaPosition = new Vector2(1, 0) }, new Touch { fingerId = 4, phase = TouchPhase.Moved } };
        Wait(0.02);
        Assert.Equal(10, camera.eulerAngles.y, 3);
    }

    [Fact]
    public void FpsDisplayShowsTheFrameRateEvenWhilePaused()
    {
        GamePlayTests.Play(1, 1);
        Text display = GameObject.Find("display_Text").GetComponent<Text>();
        // 50 FPS matches the 0.02 s frame steps the tests wait.
        Assert.Equal("50 FPS", display.text);
        Do("PlayUI.OnPause");
        Assert.Equal("50 FPS", display.text);
    }

    [Fact]
    public void PassengerWalksToTheTrainAndIsRemovedOnArrival()
    {
        GamePlayTests.Play(6, 1);
        GameObject passenger = GameObject.Find("Passenger");
        Wait(1.5);
        // After 1.5 s the passenger is 1.6 units along (0.6, 0, 0.8) and faces that way, so its
        // forward (0, 0, 3) maps to (1.8, 0, 2.4).
        Assert.Equal(new Vector3(0.96f, 0, 1.28f), passenger.transform.position);
        Assert.Equal(new Vector3(1.8f, 0, 2.4f), passenger.transform.rotation * new Vector3(0, 0, 3));
        Wait(1.5);
        // Unity's bool test on an object is false once it has been destroyed.
        Assert.False(passenger);
        Assert.Null(GameObject.Find("Passenger"));
    }

    [Fact]
    public void TyreCopiesTheRotationOfItsParentTyre()
    {
        GamePlayTests.Play(1, 1);
        GameObject.Find("RearTyre").transform.rotation = Quaternion.Euler(30, 0, 0);
        Wait(0.02);
        Assert.Equal(Quaternion.Euler(30, 0, 0), GameObject.Find("FrontTyre").transform.rotation);
    }

    [Fact]
    public void EachCollideRepaintsTheNextPieceAndGreenLineOnShowsTheLinesAgain()
    {
        Lvl2ManageForestAgain.collide = 0;
        PlayUI ui = GamePlayTests.Play(1, 1);
        Level1City manager = ui.LevelOneCity.GetComponent<Level1City>();
        Assert.True(manager.GreenLines1.activeSelf);
        for (int piece = 0; piece < 2; piece++)
        {
            Lvl2ManageForestAgain.collide = 1;
            Wait(0.02);
            // The component resets collide to 0 in the same frame, so each 1 paints exactly one
            // piece.
            Assert.Equal(0, Lvl2ManageForestAgain.collide);
            Assert.Same(manager.Tex[0], manager.Concrete[piece].GetComponent<Renderer>().materials[0]);
            Assert.False(manager.GreenLines1.activeSelf);
        }
        // After two collides only the first two Concrete pieces carry Tex[0].
        Assert.NotSame(manager.Tex[0], manager.Concrete[2].GetComponent<Renderer>().materials[0]);
        Lvl2ManageForestAgain.greenLineOn = 1;
        Wait(0.02);
        Assert.True(manager.GreenLines1.activeSelf);
    }
}
