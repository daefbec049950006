/*
 * Loads the menu scene and checks the shop's daily cards, the skins store's saved selection,
 * unlocks and card counts, the skin and bonus sliders, the player's skin models, the bonus tables
 * and the mission stars. The skins and bonus stores are found by object name. The skins store
 * keeps its state across menu reloads, while the copy in the new scene is gone. Each test sets or
 * deletes the PlayerPrefs keys it relies on.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Bonus = BonusSettingsScript.bonus;
using Skins = SkinsSettingsScript.Skins;

public class MenuTests
{
    private static SkinsSettingsScript SkinsStore => GameObject.Find("SkinsSettings").GetComponent<SkinsSettingsScript>();

    [Fact]
    public void ShopDealsOnceThenShowsTheSameCards()
    {
        PlayerPrefs.DeleteKey("card_a");
        PlayerPrefs.DeleteKey("notifChallenge");
        Scenes menu = Scenes.Menu();
        EngineHost.Run(0f);
        OneCardScript.card[] dealt = menu.shop.cardsScript.Select(c => c.myCard).ToArray();
        // Card values 3 to 22 carry the names of skins 1 to 20. So the first two cards dealt are
        // two different skin cards, and the third is one of the three bonus cards.
        Assert.Equal(Enum.GetNames(typeof(Skins)).Skip(1).Take(20), Enumerable.Range(3, 20).Select(v => ((OneCardScript.card)v).ToString()));
        Assert.All(dealt.Take(2), c => Assert.InRange((int)c, 3, 22));
        Assert.NotEqual(dealt[0], dealt[1]);
        Assert.Contains(dealt[2], new[] { OneCardScript.card.shield, OneCardScript.card.sleep, OneCardScript.card.speed });
        Assert.True(menu.shop.notifShop.activeSelf && menu.shop.notifChallenge.activeSelf);

        Scenes again = Scenes.Menu();
        EngineHost.Run(0f);
        Assert.Equal(dealt, again.shop.cardsScript.Select(c => c.myCard));
        again.shop.StopNotif();
        Assert.False(again.shop.notifShop.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("notifShop", 1));
        // The timer reads h:m:s until the next midnight, within 2 s either way.
        int[] left = again.shop.timeShop.text.Split(':').Select(int.Parse).ToArray();
        double expected = (DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds;
        Assert.InRange(left[0] * 3600 + left[1] * 60 + left[2], expected - 2, expected + 2);
    }

    [Fact]
    public void SkinsStoreKeepsSelectionUnlocksAndCapsCards()
    {
        Scenes.Menu();
        SkinsStore.SelectSkin(Skins.Render_Crown);
        Scenes again = Scenes.Menu();
        EngineHost.Run(0f);
        // The skins store in the reloaded menu is gone, while the one found by name still holds
        // Render_Crown.
        Assert.False(again.skins);
        Assert.Equal(Skins.Render_Crown, SkinsStore.skinsSelected);
        Assert.True(again.skinPlayer.crown.activeSelf);
        // Set back to the base skin so later tests start from it.
        SkinsStore.SelectSkin(Skins.Render_Base_Skin);

        PlayerPrefs.DeleteKey("skins_unlocked_Render_Skull");
        PlayerPrefs.DeleteKey("skins_value_Render_Pirate");
        Assert.True(SkinsStore.UnlockedSkins(Skins.Render_Base_Skin));
        Assert.False(SkinsStore.UnlockedSkins(Skins.Render_Skull));
        int changes = 0;
        SkinsSettingsScript.RefreshValue count = () => changes++;
        SkinsSettingsScript.OnValueChange += count;
        SkinsStore.UnlockThisSkins(Skins.Render_Skull);
        // 8 looted plus 5 bought would make 13, but the count is capped at 10. Unlock, loot and
        // buy each raise OnValueChange once, giving 3.
        SkinsStore.LootCard(Skins.Render_Pirate, 8);
        SkinsStore.BuyCardsShop(OneCardScript.card.Render_Pirate, 5);
        SkinsSettingsScript.OnValueChange -= count;
        Assert.True(SkinsStore.UnlockedSkins(Skins.Render_Skull));
        Assert.Equal(10, SkinsStore.GetValueSkins(Skins.Render_Pirate));
        Assert.Equal(3, changes);
        Skins[] tiers = { Skins.Render_Bonnet, Skins.Render_Beer_Helmet, Skins.Render_Crown, Skins.SIZE_ENUM };
        Assert.Equal(new[] { 0, 1, 2, 0 }, tiers.Select(SkinsStore.SkinsToStars));
    }

    [Fact]
    public void SkinSliderFollowsLootedCardsWhileEnabled()
    {
        PlayerPrefs.DeleteKey("skins_value_Render_Unicorn");
        Scenes menu = Scenes.Menu();
        // The slider follows LootCard only while enabled. After 2 cards it shows 2/10 with value
        // 2, and a loot after disabling leaves the text unchanged.
        Assert.Equal("0/10", menu.skinSlider.sliderText.text);
        SkinsStore.LootCard(Skins.Render_Unicorn, 2);
        Assert.Equal("2/10", menu.skinSlider.sliderText.text);
        Assert.Equal(2f, menu.skinSlider.mySlider.value);
        menu.skinSlider.enabled = false;
        SkinsStore.LootCard(Skins.Render_Unicorn, 1);
        Assert.Equal("2/10", menu.skinSlider.sliderText.text);
    }

    [Fact]
    public void PlayerSkinSwitchesToUnicorn()
    {
        SkinsPlayerScript player = Scenes.Menu().skinPlayer;
        EngineHost.Run(0f);
        // HideOldSkins runs before each Refresh. Going from Crown to Unicorn must hide the crown
        // and the plain hat and eyes and give the body the unicorn material.
        player.HideOldSkins();
        player.Refresh(Skins.Render_Crown);
        player.HideOldSkins();
        player.Refresh(Skins.Render_Unicorn);
        Assert.True(player.unicorn.activeSelf && player.unicornEyes.activeSelf);
        Assert.False(player.crown.activeSelf || player.normalHat.activeSelf || player.normalEyes.activeSelf);
        Assert.Same(player.materialUnicorn, player.bodyRenderer.sharedMaterial);
    }

    [Fact]
    public void BonusTablesReadTheRowsOfTheSavedLevels()
    {
        Scenes.Menu();
        BonusSettingsScript bonus = GameObject.Find("BonusSettings").GetComponent<BonusSettingsScript>();
        // Each expected value comes from the saved level of its bonus. For example, TNT at level 5
        // costs 450, lasts 4.0 s, gains 0.4 s at the next level and needs 35 cards to level up,
        // one more than the 34 saved.
        PlayerPrefs.SetInt("levelSeagull", 3);
        PlayerPrefs.SetInt("levelTNT", 5);
        PlayerPrefs.SetInt("levelNitro", 2);
        PlayerPrefs.SetInt("cardsTNT", 34);
        Assert.Equal(new[] { 100, 450, 10 }, new[] { Bonus.fly, Bonus.tnt, Bonus.nitro }.Select(bonus.GetPrice));
        Assert.Equal(26, bonus.GetCurrSpeed(Bonus.fly));
        Assert.Equal(23, bonus.GetCurrSpeed(Bonus.nitro));
        Assert.Equal(0, bonus.GetCurrSpeed(Bonus.tnt));
        Assert.Equal(2.5f, bonus.GetCurrDuration(Bonus.fly), 3);
        Assert.Equal(4.0f, bonus.GetCurrDuration(Bonus.tnt), 3);
        Assert.Equal(1.4f, bonus.GetCurrDuration(Bonus.nitro), 3);
        Assert.Equal(1, bonus.GetNextSpeed(Bonus.fly));
        Assert.Equal(0.4f, bonus.GetNextDuration(Bonus.tnt), 3);
        Assert.False(bonus.CanLevelUp(Bonus.tnt));
        PlayerPrefs.SetInt("cardsTNT", 35);
        Assert.True(bonus.CanLevelUp(Bonus.tnt));
        Array.ForEach(new[] { "levelSeagull", "levelTNT", "levelNitro", "cardsTNT" }, PlayerPrefs.DeleteKey);
    }

    [Fact]
    public void BonusSliderShowsCountBadgeAndMax()
    {
        // Nitro at level 2 with 4 cards needs 5, shown as 4/5. At 7 cards the badge and second
        // colour appear and the value is clamped to 5. At level 8 the text reads MAX with the
        // third colour and no badge.
        PlayerPrefs.SetInt("levelNitro", 2);
        PlayerPrefs.SetInt("cardsNitro", 4);
        SliderBonusScript slider = Scenes.Menu().bonusSliders[2];
        Assert.Equal("4/5", slider.sliderText.text);
        Assert.Equal(5f, slider.mySlider.maxValue);
        Assert.False(slider.upgradeAvailable.activeSelf);
        Assert.Equal(slider.color[0], slider.progressImg.color);
        PlayerPrefs.SetInt("cardsNitro", 7);
        slider.CheckValue();
        Assert.True(slider.upgradeAvailable.activeSelf);
        Assert.Equal(slider.color[1], slider.arrowProgress.color);
        Assert.Equal(5f, slider.mySlider.value);
        PlayerPrefs.SetInt("levelNitro", 8);
        slider.CheckValue();
        Assert.Equal("MAX", slider.sliderText.text);
        Assert.Equal(slider.color[2], slider.progressImg.color);
        Assert.False(slider.upgradeAvailable.activeSelf);
        PlayerPrefs.DeleteKey("levelNitro");
        PlayerPrefs.DeleteKey("cardsNitro");
    }

    [Fact]
    public void WonMissionShowsTheStarsSprite()
    {
        // Mission 1 is marked won and mission 2 has no key, so only the first star gets the stars
        // sprite.
        PlayerPrefs.SetInt("level_1_1", 1);
        PlayerPrefs.DeleteKey("level_1_2");
        Scenes menu = Scenes.Menu();
        Assert.Equal("stars", menu.stars[0].GetComponent<Image>().sprite.name);
        Assert.Null(menu.stars[1].GetComponent<Image>().sprite);
    }
}
