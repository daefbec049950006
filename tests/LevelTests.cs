/*
 * Builds a fresh level with Scenes.Level in each test and drives its scripts as the engine would:
 * time passes only through EngineHost.Run, and callbacks such as OnTriggerEnter and
 * OnBecameVisible are delivered with SendMessage. Results are read from active flags, animator
 * state names, PlayerPrefs keys and the AudioSource.clipsPlayed log. Because PlayerPrefs and that
 * log are static, tests delete the keys they check first and compare clip counts before and after
 * a call.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void ComicShowsPlansInTurnThenTheTutorial()
    {
        BDScript comic = Scenes.Level().comic;
        // The clock adds up: at 0.98 s only the first plan shows and at 1.02 s the second, so the
        // first switch comes at 1 s. The times 2.96 s and 3.00 s bracket the third plan, and by 9
        // s the last plan, the tutorial's first step and the music are on and the comic object is
        // off.
        EngineHost.Run(0.98f);
        Assert.True(comic.plans[0].activeSelf && !comic.plans[1].activeSelf);
        EngineHost.Run(0.04f);
        Assert.True(!comic.plans[0].activeSelf && comic.plans[1].activeSelf);
        EngineHost.Run(1.94f);
        Assert.False(comic.plans[2].activeSelf);
        EngineHost.Run(0.04f);
        Assert.True(comic.plans[2].activeSelf);
        EngineHost.Run(6f);
        Assert.True(comic.plans[8].activeSelf && comic.panelTuto.steps[0].activeSelf && comic.music.isPlaying);
        Assert.False(comic.gameObject.activeSelf);
    }

    [Fact]
    public void TapShowsSkipFor3SecondsAndSkipGoesToTheTutorial()
    {
        BDScript comic = Scenes.Level().comic;
        // Taps come at 0 s and 2 s. The button is still up at 4 s and gone at 5.1 s, so the
        // 3-second window restarts at the second tap. Skip then gives the same end state as the
        // full comic, and 8 more seconds leave the tutorial's first step shown.
        EngineHost.Run(0f);
        comic.ShowButtonSkip();
        EngineHost.Run(2f);
        comic.ShowButtonSkip();
        EngineHost.Run(2f);
        Assert.True(comic.skipButton.activeSelf);
        EngineHost.Run(1.1f);
        Assert.False(comic.skipButton.activeSelf);
        comic.Skip();
        Assert.True(comic.plans[8].activeSelf && comic.panelTuto.steps[0].activeSelf && comic.music.isPlaying);
        Assert.False(comic.gameObject.activeSelf);
        EngineHost.Run(8f);
        Assert.True(comic.panelTuto.steps[0].activeSelf);
    }

    [Fact]
    public void TutorialShowsEachStepThenIsFinished()
    {
        // The flag must stay 0 through the third call and become 1 only on the fourth, which also
        // hides step 2.
        PlayerPrefs.DeleteKey("tutoFinish");
        PanelTutoScript tuto = Scenes.Level().tuto;
        tuto.NextStep();
        tuto.NextStep();
        Assert.True(!tuto.steps[0].activeSelf && tuto.steps[1].activeSelf);
        tuto.NextStep();
        Assert.Equal(0, PlayerPrefs.GetInt("tutoFinish", 0));
        tuto.NextStep();
        Assert.False(tuto.steps[2].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("tutoFinish", 0));
    }

    [Fact]
    public void BernardHintsShowTheirOwnText()
    {
        Scenes level = Scenes.Level();
        Assert.Equal(LanguageScript.get_string(106), level.hints[0].valueText.text);
        Text text = level.hints[1].valueText;
        Assert.Equal(LanguageScript.get_string(109), text.text);
        // Width is 34 per character and height 123, so a 10-character hint is 340 by 123.
        Assert.Equal(new Vector2(text.text.Length * 34, 123f), text.rectTransform.sizeDelta);
    }

    [Fact]
    public void BernardEmergesOnceWhenSeenAndLeavesWhenUnseen()
    {
        BenardVisibleScript bernard = Scenes.Level().bernard;
        // The repeated message at 1 s is part of the check on emerging once. Emergence is absent
        // at 3.5 s and playing at 4 s, popChat follows 1 s later, and going unseen sets both exit
        // states at once.
        bernard.gameObject.SendMessage("OnBecameVisible");
        EngineHost.Run(1f);
        bernard.gameObject.SendMessage("OnBecameVisible");
        EngineHost.Run(2.5f);
        Assert.Null(bernard.myAnimator.state);
        EngineHost.Run(0.5f);
        Assert.Equal("Emergence", bernard.myAnimator.state);
        Assert.Null(bernard.imageAnim.state);
        EngineHost.Run(1f);
        Assert.Equal("popChat", bernard.imageAnim.state);
        bernard.gameObject.SendMessage("OnBecameInvisible");
        Assert.Equal(("Disappearance", "hideChat"), (bernard.myAnimator.state, bernard.imageAnim.state));
    }

    [Fact]
    public void CrabRunsOnlyWhileSeenUnlessDisabled()
    {
        BecomeVisibleScript crab = Scenes.Level().crab;
        crab.gameObject.SendMessage("OnBecameInvisible");
        Assert.False(crab.crabeScript.enabled);
        crab.gameObject.SendMessage("OnBecameVisible");
        Assert.True(crab.crabeScript.enabled);
        // The disabled flag overrides visibility: once it is set, becoming visible no longer turns
        // the crab on.
        crab.crabeScript.disabled = true;
        crab.gameObject.SendMessage("OnBecameInvisible");
        crab.gameObject.SendMessage("OnBecameVisible");
        Assert.False(crab.crabeScript.enabled);
    }

    [Fact]
    public void BladeBoatsRotateEachWayAtTheirSpeed()
    {
        Scenes level = Scenes.Level();
        EngineHost.Run(0f);
        Animator[] animators = level.blades.Select(b => b.GetComponent<Animator>()).ToArray();
        Assert.Equal(new[] { "bladeBoatRotate", "bladeRotateRight" }, animators.Select(a => a.state));
        Assert.All(animators, a => Assert.Equal(2f, a.speed));
    }

    [Fact]
    public void SleepingEnemyGreysThenWakes()
    {
        SleepScript enemy = Scenes.Level().enemy;
        EngineHost.Run(0f);
        Renderer body = enemy.allRend[0];
        // The old material is kept to show that DisableEnemy gives the renderer a new grey
        // material and leaves the shared one with its outline shader. The animator stops 0.2 s
        // later, and EnableEnemy restores the outline.
        Material shared = body.sharedMaterial;
        enemy.DisableEnemy();
        Assert.Same(RenderStaticScript.SHADER_GREY, body.sharedMaterial.shader);
        Assert.Same(RenderStaticScript.SHADER_NORMAL_OUTLINE, shared.shader);
        Assert.Equal("0", enemy.myAnim.state);
        Assert.True(enemy.particlesSleep.isPlaying && enemy.sleep);
        EngineHost.Run(0.2f);
        Assert.False(enemy.myAnim.enabled);
        enemy.EnableEnemy();
        Assert.Same(RenderStaticScript.SHADER_NORMAL_OUTLINE, body.sharedMaterial.shader);
        Assert.True(enemy.myAnim.enabled);
        Assert.False(enemy.particlesSleep.isPlaying || enemy.sleep);
    }

    [Fact]
    public void SoundsPlayAtTheCameraUnlessMuted()
    {
        Scenes level = Scenes.Level();
        EngineHost.Run(0f);
        SoundsScript sounds = SoundsScript.GetInstance();
        Assert.Same(level.sounds, sounds);
        sounds.PlaySound(0, 0.7f);
        // hitSound[0] is logged at the camera's position (0, 5, -10) with the volume passed.
        Assert.Equal((sounds.hitSound[0], new Vector3(0f, 5f, -10f), 0.7f), AudioSource.clipsPlayed.Last());
        // From here the count must not grow: neither index 5 nor a button sound while soundEffect
        // is 0 adds to the log.
        int played = AudioSource.clipsPlayed.Count;
        sounds.PlaySound(5, 1f);
        PlayerPrefs.SetInt("soundEffect", 0);
        sounds.PLayButton(1);
        PlayerPrefs.DeleteKey("soundEffect");
        Assert.Equal(played, AudioSource.clipsPlayed.Count);
        sounds.PlayLong(0);
        Assert.True(sounds.longSound[0].isPlaying);
        sounds.StopLong(0);
        sounds.PlayLong(1);
        Assert.False(sounds.longSound[0].isPlaying);
    }

    [Fact]
    public void SpeedPadBoostsVoulpyOnce()
    {
        Scenes level = Scenes.Level();
        level.pad.gameObject.SendMessage("OnTriggerEnter", level.voulpyCollider);
        Assert.Equal(15f, level.voulpy.runSpeed);
        Assert.True(level.pad.clipSpeed.isPlaying);
        Assert.All(level.pad.animGround, a => Assert.Equal("activateBoost", a.state));
        // A second entry leaves runSpeed at 15, so the boost does not add up.
        level.pad.gameObject.SendMessage("OnTriggerEnter", level.voulpyCollider);
        Assert.Equal(15f, level.voulpy.runSpeed);
    }

    [Fact]
    public void StarIsCollectedOnceByVoulpyOnly()
    {
        PlayerPrefs.DeleteKey("stars_3");
        Scenes level = Scenes.Level();
        // Tagged Player but not Voulpy's collider, so it must not collect the star.
        GameObject other = new GameObject("Ghost") { tag = "Player" };
        level.star.gameObject.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
        Assert.Equal(0, PlayerPrefs.GetInt("stars_3", 0));
        int played = AudioSource.clipsPlayed.Count;
        level.star.gameObject.SendMessage("OnTriggerEnter", level.voulpyCollider);
        // The repeated entry adds no second sound. The star stays active at 1.9 s and is off by
        // 2.1 s.
        level.star.gameObject.SendMessage("OnTriggerEnter", level.voulpyCollider);
        Assert.Equal(played + 1, AudioSource.clipsPlayed.Count);
        Assert.Equal("catch_stars", level.star.GetComponentInChildren<Animator>().state);
        Assert.Equal(1, PlayerPrefs.GetInt("stars_3", 0));
        EngineHost.Run(1.9f);
        Assert.True(level.star.gameObject.activeSelf);
        EngineHost.Run(0.2f);
        Assert.False(level.star.gameObject.activeSelf);
    }

    [Fact]
    public void StartGateFiresAndStartsTheTimerOnce()
    {
        Scenes level = Scenes.Level();
        level.gate.gameObject.SendMessage("OnTriggerEnter", level.voulpyCollider);
        Assert.True(level.levelData.TimerStart);
        Assert.Equal("fire", level.gate.gunAnim.state);
        Assert.True(level.gate.playParticles.isPlaying && level.gate.GetComponent<AudioSource>().isPlaying);
        // The gun is reset to idle so that a second firing would show; it stays idle.
        level.gate.gunAnim.Play("idle");
        level.gate.gameObject.SendMessage("OnTriggerEnter", level.voulpyCollider);
        Assert.Equal("idle", level.gate.gunAnim.state);
    }

    [Fact]
    public void JoystickHidesAndShows()
    {
        ShowJoystickScript joystick = Scenes.Level().joystick;
        joystick.HideAll();
        Assert.False(joystick.joystick.enabled || joystick.thumb.enabled);
        joystick.ShowAll();
        Assert.True(joystick.joystick.enabled && joystick.thumb.enabled);
    }
}
