/*
 * Drives the ads manager from the menu and level scenes. Each rewarded video is started with a
 * Show call that names a panel, is completed by sending OnAdCompleted to the manager's object, and
 * is judged by its effect on PlayerPrefs, that panel or the player. Interstitials are judged by
 * the pause panel's canPause flag, with the clock moved by EngineHost.Run.
 */
using System;
using UnityEngine;
using Xunit;

public class AdsTests
{
    /// <summary>
    /// Looked up by name on every use, so it finds whichever manager remains after the latest scene
    /// load.
    /// </summary>
    private static AdsManagerScript Ads => GameObject.Find("AdsManager").GetComponent<AdsManagerScript>();

    [Fact]
    public void RewardsReachThePanelThatAsked()
    {
        PlayerPrefs.DeleteKey("level_unlocked_2");
        Scenes menu = Scenes.Menu();
        Ads.ShowRewardedUnlock(menu.unlockPanel);
        Ads.gameObject.SendMessage("OnAdCompleted");
        Assert.Equal(1, PlayerPrefs.GetInt("level_unlocked_2", 0));

        Scenes level = Scenes.Level();
        Ads.ShowRez(level.rez);
        Ads.gameObject.SendMessage("OnAdCompleted");
        Assert.False(level.rez.gameObject.activeSelf);
        Ads.ShowBoost(level.boost);
        Ads.gameObject.SendMessage("OnAdCompleted");
        Assert.Equal(15f, level.voulpy.runSpeed);
        Assert.False(level.boost.gameObject.activeSelf);
    }

    [Fact]
    public void ClosedRewardedVideoClosesTheUnlockPanel()
    {
        Scenes menu = Scenes.Menu();
        Ads.ShowRewardedUnlock(menu.unlockPanel);
        Ads.HandleRewardBasedVideoClosed(Ads, EventArgs.Empty);
        Assert.False(menu.unlockPanel.gameObject.activeSelf);
    }

    [Fact]
    public void InterstitialBlocksThePausePanelAtMostOnceIn30Seconds()
    {
        Scenes level = Scenes.Level();
        // At 31 s the first ad blocks pausing. At 60 s, only 29 s later, a second is refused. At
        // 62 s, 31 s after the first, it is refused while deviceSystemXY is set and allowed once
        // that key is gone.
        EngineHost.Run(31f);
        Ads.ShowAd();
        Assert.False(level.pause.canPause);
        level.pause.canPause = true;
        EngineHost.Run(29f);
        Ads.ShowAd();
        Assert.True(level.pause.canPause);
        EngineHost.Run(2f);
        PlayerPrefs.SetInt("deviceSystemXY", 42);
        Ads.ShowAd();
        Assert.True(level.pause.canPause);
        PlayerPrefs.DeleteKey("deviceSystemXY");
        Ads.ShowAd();
        Assert.False(level.pause.canPause);
    }

    [Fact]
    public void HiddenAdRestoresTheTimeScale()
    {
        Scenes.Level();
        Time.timeScale = 0f;
        Ads.gameObject.SendMessage("OnAdHidden");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SecondAdsManagerDestroysItself()
    {
        Scenes.Level();
        Scenes menu = Scenes.Menu();
        // The manager in the newly loaded menu converts to false, while the one found by name is
        // still there.
        Assert.False(menu.ads);
        Assert.True(Ads);
    }
}
