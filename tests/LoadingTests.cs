/*
 * Checks that Loading_Construction holds for five seconds before opening MainMenu, and that it
 * removes the small banners, keeping the extra ones only when ADSUNLOCK is 1.
 */
using UnityEngine;
using Xunit;

public class LoadingTests : GameTest
{
    [Fact]
    public void LoadingOpensTheMenuAfterFiveSecondsWithTheSmallBannersGone()
    {
        ShowBanners("small", "small1");
        // Time is stopped, yet the scene still changes, so the five-second delay does not follow
        // scaled time.
        Time.timeScale = 0;
        Application.LoadLevel("Loading_Construction");
        Wait(4.9);
        Assert.Equal("Loading_Construction", Engine.LoadedScene);
        Assert.Equal(new[] { "small", "small1" }, Banners);
        Wait(0.2);
        Assert.Equal("MainMenu", Engine.LoadedScene);
        Assert.Empty(Banners);
    }

    [Theory]
    [InlineData(0, new string[0])]
    [InlineData(1, new[] { "small2", "small3" })]
    public void LoadingRemovesTheExtraBannersUnlessAdsAreUnlocked(int adsUnlock, string[] left)
    {
        PlayerPrefs.SetInt("ADSUNLOCK", adsUnlock);
        ShowBanners("small2", "small3");
        Application.LoadLevel("Loading_Construction");
        Wait(1);
        Assert.Equal(left, Banners);
    }
}
