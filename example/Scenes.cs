/*
 * Builds each scene's object graph in code and keeps references to the scripts it wires, so
 * callers can inspect them. Every object is created inactive, and its components and inspector
 * fields are filled while nothing can wake. Only then are the queued objects switched on, in
 * creation order. Awake and OnEnable therefore run with all references in place, and managers wake
 * before the scripts that look them up. Start waits for the next EngineHost.Run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part of loading a scene: unloads the current one, builds the menu or the level in
/// code with the objects named as the scripts find them and their inspector fields set, then
/// activates them in order. The persistent managers are built in each scene, as a scene holds
/// them; a copy that finds one already kept destroys itself.
/// </summary>
public class Scenes
{
    /// <summary>
    /// Holds the objects that Activate switches on, in the order they were made; an object built
    /// with active false is never added and stays off.
    /// </summary>
    private readonly List<GameObject> toActivate = new List<GameObject>();

    // Menu
    public ShopCardsScript shop;
    public SkinsSettingsScript skins;
    public BonusSettingsScript bonus;
    public AdsManagerScript ads;
    public SkinsSliderScript skinSlider;
    public SkinsPlayerScript skinPlayer;
    public SliderBonusScript[] bonusSliders = new SliderBonusScript[3];
    public StarsMenuScript[] stars = new StarsMenuScript[2];
    public UnlockLevelScript unlockPanel;

    // Level
    public SoundsScript sounds;
    public LevelDataScript levelData;
    public PlayerController voulpy;
    public Collider voulpyCollider;
    public StartScript gate;
    public StarScript star;
    public SpeedGroundScript pad;
    public PanelTutoScript tuto;
    public BDScript comic;
    public BernardScript[] hints = new BernardScript[2];
    public BenardVisibleScript bernard;
    public BecomeVisibleScript crab;
    public BladeBoatScript[] blades = new BladeBoatScript[2];
    public SleepScript enemy;
    public ShowJoystickScript joystick;
    public PanelPauseScript pause;
    public PanelRezScript rez;
    public PanelBoostScript boost;

    public static Scenes Menu()
    {
        EngineHost.UnloadScene();
        Scenes s = new Scenes();
        s.Add<GameSettingsScript>("GameSettings");
        s.skins = s.Add<SkinsSettingsScript>("SkinsSettings");
        s.bonus = s.Add<BonusSettingsScript>("BonusSettings");
        s.ads = s.Add<AdsManagerScript>("AdsManager");

        s.shop = s.Add<ShopCardsScript>("ShopCards");
        s.shop.timeShop = s.Add<Text>("TimeShop");
        s.shop.timePromo = s.Add<Text>("TimePromo");
        // The alert badges start hidden and are never activated here, so any badge that shows was
        // turned on by a script.
        s.shop.notifShop = s.Obj("NotifShop", false);
        s.shop.notifChallenge = s.Obj("NotifChallenge", false);
        s.shop.cardsScript = new OneCardScript[3];
        for (int i = 0; i < 3; i++)
        {
            s.shop.cardsScript[i] = s.Add<OneCardScript>("Card" + i);
            s.shop.cardsScript[i].cardName = s.Add<Text>("CardName" + i);
        }

        s.skinSlider = s.Add<SkinsSliderScript>("SkinSlider");
        s.skinSlider.currSkin = SkinsSettingsScript.Skins.Render_Unicorn;
        s.skinSlider.sliderText = s.Add<Text>("SkinSliderText");
        s.skinSlider.mySlider = s.Add<Slider>("SkinSliderBar");
        s.skinSlider.mySlider.maxValue = 10;

        s.skinPlayer = s.Add<SkinsPlayerScript>("VoulpyMenu");
        // Fills every public GameObject and Material field of SkinsPlayerScript by reflection,
        // each with a new object or Standard material named after the field, so each one can be
        // told apart by name.
        foreach (FieldInfo field in typeof(SkinsPlayerScript).GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                // Of the GameObject fields, only normalEyes starts active; the others stay hidden.
                field.SetValue(s.skinPlayer, s.Obj(field.Name, field.Name == "normalEyes"));
            }
            else if (field.FieldType == typeof(Material))
            {
                field.SetValue(s.skinPlayer, new Material(Shader.Find("Standard")) { name = field.Name });
            }
        }
        // This field is not a GameObject or Material, so the loop above skipped it and it is wired
        // by hand.
        s.skinPlayer.bodyRenderer = s.Add<SkinnedMeshRenderer>("Body");
        s.skinPlayer.bodyRenderer.sharedMaterial = s.skinPlayer.materialBase;

        for (int i = 0; i < 3; i++)
        {
            SliderBonusScript slider = s.bonusSliders[i] = s.Add<SliderBonusScript>("SliderBonus" + i);
            slider.currBonus = (SliderBonusScript.bonus)i;
            slider.sliderText = s.Add<Text>("SliderBonusText" + i);
            slider.arrowProgress = s.Add<Image>("Arrow" + i);
            slider.progressImg = s.Add<Image>("Progress" + i);
            slider.mySlider = s.Add<Slider>("SliderBonusBar" + i);
            slider.upgradeAvailable = s.Obj("UpgradeAvailable" + i, false);
            slider.color = new[] { new Color(1f, 1f, 1f), new Color(0f, 1f, 0f), new Color(1f, 0.8f, 0f) };
        }

        WorldMenuLevelScript world = s.Add<WorldMenuLevelScript>("World1Level1");
        world.level = 1;
        for (int i = 0; i < 2; i++)
        {
            s.stars[i] = s.Add<StarsMenuScript>("StarsMission" + (i + 1));
            s.stars[i].mission = i + 1;
            s.stars[i].worldMenu = world;
            // The Image goes on the star object itself, and Program reads its sprite to see which
            // star picture was set.
            s.stars[i].gameObject.AddComponent<Image>();
        }

        s.unlockPanel = s.Add<UnlockLevelScript>("UnlockPanel");
        // UnlockLevelScript.ForceBuy writes level_unlocked_ plus this value, so the key it writes
        // is level_unlocked_2, the one Program checks.
        s.unlockPanel.level = 2;
        return s.Activate();
    }

    public static Scenes Level()
    {
        EngineHost.UnloadScene();
        Scenes s = new Scenes();
        // Made first, so it is the first object activated; PanelPauseScript.Start looks it up by
        // the exact name AdsManager.
        s.ads = s.Add<AdsManagerScript>("AdsManager");
        Camera camera = s.Add<Camera>("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0f, 5f, -10f);

        s.sounds = s.Add<SoundsScript>("SoundsManager");
        s.sounds.hitSound = new[] { new AudioClip { name = "jump" }, new AudioClip { name = "button" } };
        s.sounds.longSound = new[] { s.Add<AudioSource>("Wind") };
        s.levelData = s.Add<LevelDataScript>("LevelData");
        s.voulpy = s.Add<PlayerController>("Voulpy");
        s.voulpy.tag = "Player";
        // The collider shares the Voulpy object, so its tag reads Player and its gameObject is the
        // one holding PlayerController.
        s.voulpyCollider = s.voulpy.gameObject.AddComponent<Collider>();

        s.gate = s.Add<StartScript>("StartGate");
        s.gate.gameObject.AddComponent<AudioSource>();
        s.gate.gunAnim = s.Add<Animator>("Gun");
        s.gate.playParticles = s.Add<ParticleSystem>("StartParticles");

        s.star = s.Add<StarScript>("Star");
        s.star.value = 3;
        s.star.sound = new AudioClip { name = "star" };
        // A child of the star, so it is in the star's tree: it is switched off with the star and
        // found by GetComponentInChildren on it.
        s.Obj("StarModel", true, s.star.gameObject).AddComponent<Animator>();

        s.pad = s.Add<SpeedGroundScript>("SpeedGround");
        s.pad.clipSpeed = s.Add<AudioSource>("SpeedSound");
        s.pad.animGround = new[] { s.Add<Animator>("PadArrow0"), s.Add<Animator>("PadArrow1") };

        s.tuto = s.Add<PanelTutoScript>("PanelTuto");
        // All three steps start hidden, and PanelTutoScript.NextStep shows step 0 on its first
        // call.
        s.tuto.steps = Enumerable.Range(0, 3).Select(i => s.Obj("TutoStep" + i, false)).ToArray();
        s.comic = s.Add<BDScript>("BD");
        // Nine plans, with only Plan0 showing at first; Program later checks plans[8], the last
        // one.
        s.comic.plans = Enumerable.Range(0, 9).Select(i => s.Obj("Plan" + i, i == 0)).ToArray();
        s.comic.skipButton = s.Obj("SkipButton", false);
        // Eight waits for nine plans, 1 + 2 + 1 × 6 = 9 s in total.
        s.comic.betweenT = new[] { 1f, 2f, 1f, 1f, 1f, 1f, 1f, 1f };
        s.comic.music = s.Add<AudioSource>("Music");
        s.comic.panelTuto = s.tuto;

        for (int i = 0; i < 2; i++)
        {
            s.hints[i] = s.Add<BernardScript>("BernardHint" + i);
            s.hints[i].myAdvice = i == 0 ? BernardScript.advice.hello : BernardScript.advice.tutoplane;
            s.hints[i].valueText = s.Add<Text>("BernardText" + i);
        }
        s.bernard = s.Add<BenardVisibleScript>("Bernard");
        s.bernard.myAnimator = s.Add<Animator>("BernardBody");
        s.bernard.imageAnim = s.Add<Animator>("BernardChat");

        s.crab = s.Add<BecomeVisibleScript>("Crab");
        s.crab.crabeScript = s.crab.gameObject.AddComponent<CrabeScript>();
        for (int i = 0; i < 2; i++)
        {
            s.blades[i] = s.Add<BladeBoatScript>("BladeBoat" + i);
            s.blades[i].dirRotate = (BladeBoatScript.direction)i;
            s.blades[i].speed = 2f;
            s.blades[i].gameObject.AddComponent<Animator>();
        }

        s.enemy = s.Add<SleepScript>("Enemy");
        s.enemy.allRend = new Renderer[0];
        s.enemy.currShader = SleepScript.type.outline;
        s.enemy.myAnim = s.enemy.gameObject.AddComponent<Animator>();
        s.enemy.particlesSleep = s.Add<ParticleSystem>("SleepParticles");
        MeshRenderer body = s.Obj("EnemyBody", true, s.enemy.gameObject).AddComponent<MeshRenderer>();
        // The enemy body's shared material uses the outline shader from RenderStaticScript, which
        // matches currShader being set to outline above.
        body.sharedMaterial = new Material(RenderStaticScript.SHADER_NORMAL_OUTLINE) { name = "enemy" };

        s.joystick = s.Add<ShowJoystickScript>("Joystick");
        s.joystick.joystick = s.Add<Image>("JoystickBase");
        s.joystick.thumb = s.Add<Image>("JoystickThumb");
        s.pause = s.Add<PanelPauseScript>("PanelPause");
        s.rez = s.Add<PanelRezScript>("PanelRez");
        s.boost = s.Add<PanelBoostScript>("PanelBoost");
        // PanelBoostScript.RewardBoost calls BoostGroundSpeed on this player, which adds 5 to
        // runSpeed, taking it from the default 10 to 15.
        s.boost.player = s.voulpy;
        return s.Activate();
    }

    /// <summary>
    /// Creates a named object and switches it off at once. With active true it is queued for
    /// Activate, and a parent, if given, places it under that object's transform.
    /// </summary>
    private GameObject Obj(string name, bool active, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        // This runs before any script is added, so AddComponent finds the object inactive and
        // defers Awake and OnEnable to Activate.
        g.SetActive(false);
        g.transform.SetParent(parent?.transform);
        if (active)
        {
            toActivate.Add(g);
        }
        return g;
    }

    /// <summary>
    /// Makes a new object of that name, queued to be activated, with one T on it; the component
    /// stays asleep until Activate.
    /// </summary>
    private T Add<T>(string name) where T : Component, new()
    {
        return Obj(name, true).AddComponent<T>();
    }

    private Scenes Activate()
    {
        // Parents are queued before their children, so a child's scripts wake when the child
        // itself is switched on, after its parent.
        toActivate.ForEach(g => g.SetActive(true));
        return this;
    }
}
