/*
 * Runs one scripted session across both scenes and prints what each step leaves behind. Each stage
 * builds a scene with Scenes, advances EngineHost.Run so Start, coroutines and Invokes get their
 * turn, then drives scripts by direct calls or SendMessage and reads back fields, PlayerPrefs keys
 * and object states. The steps depend on their order: later lines read state that earlier ones
 * wrote, and GameObject.Find only sees objects that are active at that moment.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: loads the menu and a level as Unity would, runs the player loop, and sends the
/// messages that physics, the camera, the OS, UI clicks and the ad network would send.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // An earlier session won world 1's first mission.
        PlayerPrefs.SetInt("level_1_1", 1);
        // This runs before Menu() builds anything, so the level_1_1 key is already set when the
        // menu's scripts wake and start.
        Scenes menu = Scenes.Menu();
        // 3.5 s is 175 frames of 0.02 s, and the first pass calls Start on every script before any
        // frame runs.
        EngineHost.Run(3.5f);
        Show("Shop cards: " + string.Join(", ", menu.shop.cardsScript.Select(c => c.myCard)) + "; shop alert " + menu.shop.notifShop.activeSelf + ", challenge alert " + menu.shop.notifChallenge.activeSelf);
        Show("Shop countdown to midnight: " + menu.shop.timeShop.text);
        menu.shop.StopNotif();
        Show("StopNotif: shop alert " + menu.shop.notifShop.activeSelf);
        // Sends pause, then resume, and each message reaches every script on the ShopCards object
        // that has that method.
        menu.shop.gameObject.SendMessage("OnApplicationPause", true);
        menu.shop.gameObject.SendMessage("OnApplicationPause", false);
        Show("Back from pause: cards " + string.Join(", ", menu.shop.cardsScript.Select(c => c.cardName.text)) + ", countdown " + menu.shop.timeShop.text);
        Show("Seagull slider: " + menu.bonusSliders[0].sliderText.text + ", upgrade badge " + menu.bonusSliders[0].upgradeAvailable.activeSelf);
        // If a star's Image has no sprite, this prints none instead of failing on the null sprite.
        Show("World 1 stars: mission 1 " + (menu.stars[0].GetComponent<UnityEngine.UI.Image>().sprite?.name ?? "none") + ", mission 2 " + (menu.stars[1].GetComponent<UnityEngine.UI.Image>().sprite?.name ?? "none"));

        SkinsSettingsScript skins = GameObject.Find("SkinsSettings").GetComponent<SkinsSettingsScript>();
        skins.LootCard(SkinsSettingsScript.Skins.Render_Unicorn, 3);
        Show("Looted 3 unicorn cards: slider " + menu.skinSlider.sliderText.text);
        skins.SelectSkin(SkinsSettingsScript.Skins.Render_Unicorn);
        menu.skinPlayer.HideOldSkins();
        menu.skinPlayer.Refresh(skins.skinsSelected);
        Show("Skin worn: " + skins.skinsSelected + ", unicorn hat " + menu.skinPlayer.unicorn.activeSelf + ", body " + menu.skinPlayer.bodyRenderer.sharedMaterial.name);

        AdsManagerScript ads = GameObject.Find("AdsManager").GetComponent<AdsManagerScript>();
        ads.ShowRewardedUnlock(menu.unlockPanel);
        ads.gameObject.SendMessage("OnAdCompleted");
        ads.HandleRewardBasedVideoClosed(ads, EventArgs.Empty);
        Show("Rewarded ad: level 2 unlocked " + PlayerPrefs.GetInt("level_unlocked_2", 0) + ", unlock panel open " + menu.unlockPanel.gameObject.activeSelf);

        // Level() unloads the menu first, so ads afterwards still holds the menu's AdsManager
        // component, whether or not that object was kept.
        Scenes level = Scenes.Level();
        // 9.1 s is 455 frames, and the eight betweenT waits set for the comic in Scenes.Level add
        // up to 9 s.
        EngineHost.Run(9.1f);
        Show("Comic: open " + level.comic.gameObject.activeSelf + ", last plan shown " + level.comic.plans[8].activeSelf + ", tutorial step 1 shown " + level.tuto.steps[0].activeSelf + ", music " + level.comic.music.isPlaying);
        // The collider is the single argument passed to each OnTriggerEnter on the gate's scripts.
        level.gate.gameObject.SendMessage("OnTriggerEnter", level.voulpyCollider);
        Show("Start gate: gun " + level.gate.gunAnim.state + ", timer started " + level.levelData.TimerStart);
        level.star.gameObject.SendMessage("OnTriggerEnter", level.voulpyCollider);
        EngineHost.Run(2.1f);
        Show("Star: stars_3 = " + PlayerPrefs.GetInt("stars_3", 0) + ", still shown " + level.star.gameObject.activeSelf);
        level.pad.gameObject.SendMessage("OnTriggerEnter", level.voulpyCollider);
        Show("Speed pad: Voulpy's speed " + level.voulpy.runSpeed + ", pad " + level.pad.animGround[0].state);
        level.bernard.gameObject.SendMessage("OnBecameVisible");
        EngineHost.Run(4.1f);
        Show("Bernard seen: " + level.bernard.myAnimator.state + ", chat " + level.bernard.imageAnim.state + ", hint \"" + level.hints[0].valueText.text + "\"");
        EngineHost.Run(31f);
        ads.ShowAd();
        Show("Interstitial: pause allowed " + level.pause.canPause);
        // With time scale 0, EngineHost.Run stops advancing scaled time, so waits and Invokes
        // would stall; the next line shows the scale after OnAdHidden.
        Time.timeScale = 0f;
        ads.gameObject.SendMessage("OnAdHidden");
        Show("Ad hidden: time scale " + Time.timeScale);
    }

    private static void Show(string line)
    {
        Console.WriteLine(line);
    }
}
