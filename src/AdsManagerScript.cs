/*
 * Keeps one persistent ad controller across scenes and sends each rewarded-ad result back to the
 * panel that asked for it. Awake keeps only the first instance. Start defers DefineDaldador by
 * three seconds; it reads PlayerPrefs to choose the unit strings and the daldador flag. The
 * ShowRewardedUnlock, ShowRez and ShowBoost calls record the pending reward in currRewarded and
 * store their panel, so OnAdCompleted and HandleRewardBasedVideoClosed later act on that same
 * panel. ShowAd spaces interstitials with a static start time plus time_between_two_ads.
 */
using System;
using UnityEngine;

public class AdsManagerScript : MonoBehaviour
{
    /// <summary>
    /// Which reward the next completion pays. Each Show call overwrites it, so a second Show before
    /// completion replaces the first.
    /// </summary>
    private Rewarded currRewarded;
    /// <summary>
    /// Real-time second that must be passed before ShowAd acts. It starts at 0, so ShowAd first
    /// passes its check once one whole second has elapsed.
    /// </summary>
    private static int startTime;
    /// <summary>
    /// Static, so it survives scene loads and tells later copies that an instance already lives.
    /// </summary>
    private static bool exist;
    private GameSettingsScript settings;
    private string unityAds;
    private bool daldador;
    private bool rewardBasedEventHandlersSet;
    private UnlockLevelScript unlockLevel;
    private PanelRezScript panelRez;
    private PanelBoostScript panelBoost;
    private bool interstitialEvent;
    private PanelPauseScript panelPauseScript;
    private bool pauseAvailable;
    /// <summary>
    /// Awake sets this to 30 on the kept instance, so ShowAd actually uses a 30-second gap.
    /// </summary>
    private int time_between_two_ads = 4;
    private string rewardedString = string.Empty;
    private static string ZENVATRA_ADMOB = "YOUR_ADMOB_INTERSTITIAL_ID";
    private static string DALDADOR_ADMOB = "YOUR_PARTNER_ADMOB_UNIT_ID";
    private static string ZENVATRA_REWARDED = "YOUR_ADMOB_REWARDED_ID";
    private static string DALDADOR_REWARDED = "YOUR_PARTNER_ADMOB_UNIT_ID";
    private static string ZENVATRA_UNITY_ADS = "video";
    private static string DALDADOR_UNITY_ADS = "daldadorPlacement";

    public enum Rewarded
    {
        level,
        rez,
        boost
    }

    private void Awake()
    {
        // A duplicate made by reloading a scene is destroyed at once and returns before the gap is
        // set.
        if (!AdsManagerScript.exist)
        {
            AdsManagerScript.exist = true;
            UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            UnityEngine.Object.DestroyImmediate(this.gameObject);
            return;
        }
        this.time_between_two_ads = 30;
    }

    private void Start()
    {
        // The unit choice waits 3 seconds, so before then daldador is false and the rewarded string
        // is empty.
        base.Invoke("DefineDaldador", 3f);
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    private void OnAdCompleted()
    {
        // currRewarded holds one value, so at most one of these separate branches runs. Each
        // branch relies on the matching Show call having stored its panel first.
        if (this.currRewarded == Rewarded.level)
        {
            this.unlockLevel.ForceBuy();
        }
        if (this.currRewarded == Rewarded.rez)
        {
            this.panelRez.ForceRez();
        }
        if (this.currRewarded == Rewarded.boost)
        {
            this.panelBoost.RewardBoost();
        }
    }

    private void AdinCubeRewardedEventManager_OnError(string errorCode)
    {
    }

    /// <summary>
    /// Sets Time.timeScale back to 1, normal speed, when the ad is hidden.
    /// </summary>
    private void OnAdHidden()
    {
        Time.timeScale = 1f;
    }

    private void DefineDaldador()
    {
        // An isDaldador value of 1 picks the daldador strings. Any other value, including the
        // default 0 when the key is unset, picks the ZENVATRA ones.
        if (PlayerPrefs.GetInt("isDaldador", 0) == 1)
        {
            this.daldador = true;
            this.unityAds = AdsManagerScript.DALDADOR_UNITY_ADS;
            this.rewardedString = AdsManagerScript.DALDADOR_REWARDED;
        }
        else
        {
            this.rewardedString = AdsManagerScript.ZENVATRA_REWARDED;
            this.daldador = false;
            this.unityAds = AdsManagerScript.ZENVATRA_UNITY_ADS;
        }
        // Ads load here only once the tutorial flag is set; before that, LoadsEndTuto is the call
        // that loads them.
        if (PlayerPrefs.GetInt("tutoFinish", 0) == 1)
        {
            this.reloadAds();
        }
    }

    public void LoadsEndTuto()
    {
        this.reloadAds();
    }

    public void reloadAds()
    {
        // Only the daldador path requests an interstitial; otherwise reloadAds does nothing.
        if (this.daldador)
        {
            this.RequestInterstitial(AdsManagerScript.DALDADOR_ADMOB);
        }
    }

    private void RequestInterstitial(string adUnitId)
    {
    }

    public void DefinePausePanel(PanelPauseScript panel)
    {
        // RemovePause later clears only this flag and leaves the panel reference in place.
        this.pauseAvailable = true;
        this.panelPauseScript = panel;
    }

    private void CancelPause()
    {
        // Needs both the flag and a live panel. Unity's != null also treats a destroyed panel as
        // null.
        if (this.pauseAvailable && this.panelPauseScript != null)
        {
            this.panelPauseScript.canPause = false;
        }
    }

    public void RemovePause()
    {
        this.pauseAvailable = false;
    }

    public void RequestRewardBasedVideo()
    {
        string adUnitId = this.rewardedString;
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // Closing an ad shown for a level unlock also closes the unlock panel. On the daldador
        // path, another rewarded video is then requested.
        if (this.currRewarded == Rewarded.level)
        {
            this.unlockLevel.Close();
        }
        if (this.daldador)
        {
            this.RequestRewardBasedVideo();
        }
    }

    public bool IsRewardedReady()
    {
        return false;
    }

    /// <summary>
    /// The panel is kept on both ad paths so that the completion pays it.
    /// </summary>
    public void ShowRewardedUnlock(UnlockLevelScript panel)
    {
        this.currRewarded = Rewarded.level;
        this.unlockLevel = panel;
        if (this.daldador)
        {
            this.RequestRewardBasedVideo();
        }
    }

    public void ShowRez(PanelRezScript panel)
    {
        this.currRewarded = Rewarded.rez;
        this.panelRez = panel;
        if (this.daldador)
        {
            this.RequestRewardBasedVideo();
        }
    }

    public void ShowBoost(PanelBoostScript panel)
    {
        this.currRewarded = Rewarded.boost;
        this.panelBoost = panel;
        if (this.daldador)
        {
            this.RequestRewardBasedVideo();
        }
    }

    public void ForceAds()
    {
        // On the non-daldador path this only locks pausing through CancelPause; on the daldador
        // path it does nothing.
        if (!this.daldador)
        {
            this.CancelPause();
        }
    }

    public void ShowAd()
    {
        // A stored deviceSystemXY value of 42 skips ads entirely, before the timer is touched.
        if (PlayerPrefs.GetInt("deviceSystemXY", 0) == 42)
        {
            return;
        }
        // Truncates to whole seconds. Example: at 95.7 s num is 95; if startTime is 90, the check
        // passes and startTime becomes 95 + 30 = 125, so further calls are ignored until second
        // 126.
        int num = (int)Time.realtimeSinceStartup;
        if (AdsManagerScript.startTime < num)
        {
            // On the daldador path the timer is not advanced.
            if (!this.daldador)
            {
                AdsManagerScript.startTime = (int)Time.realtimeSinceStartup + this.time_between_two_ads;
                this.CancelPause();
            }
        }
    }
}
