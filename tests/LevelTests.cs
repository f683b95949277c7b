/*
 * Tests scene flow and the level-wide rules: menu buttons, exits, winning, losing on player health
 * or the timer, civilian rescue, pausing, quitting and the lose screens. EngineHost.Reset takes
 * the starting scene name, and the expected next scene depends on it, as the theory rows show.
 * Scene changes are checked only after stepping a frame.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void MainMenuPlayLoadsTheTutorialAndQuitQuits()
    {
        EngineHost.Reset("MainMenu");
        // Play goes to the tutorial; Quit only sets the host's quit flag.
        Make("Menu").AddComponent<MainMenu>().PlayGame();
        Frames(1);
        Assert.Equal("Tutorial", ActiveScene);
        Make("Menu").AddComponent<MainMenu>().QuitGame();
        Assert.True(EngineHost.HasQuit);
    }

    [Theory]
    [InlineData("Tutorial", "Level1")]
    [InlineData("Level1-Hard", "Level2-Hard")]
    [InlineData("Level1", "Level2")]
    public void TheExitLoadsTheNextLevel(string scene, string next)
    {
        EngineHost.Reset(scene);
        var exit = Make("Exit");
        exit.AddComponent<ExitTutorial>();
        Frames(1);
        // The contact must come from an object tagged "Player" with a Collider. Each row pairs a
        // scene with the one its exit loads.
        exit.SendMessage("OnTriggerEnter", Make("Player", "Player").AddComponent<Collider>());
        Frames(1);
        Assert.Equal(next, ActiveScene);
    }

    [Theory]
    [InlineData("Tutorial", "Tutorial")]
    [InlineData("Level2", "WinScene")]
    [InlineData("Level2-Hard", "WinScene")]
    public void PuttingOutEveryFireWinsTheLastLevelsAndOpensTheExitElsewhere(string scene, string then)
    {
        EngineHost.Reset(scene);
        var level = new Level();
        Frames(1);
        level.Fires[0].GetComponent<FireDamageController>().FireHealth = 0;
        Frames(2);
        // With one of the two fires out, the exit must stay hidden; it shows only when both are
        // out.
        Assert.False(level.Exit.activeSelf);
        level.Fires[1].GetComponent<FireDamageController>().FireHealth = 0;
        Frames(2);
        Assert.True(level.Exit.activeSelf);
        // Level2 and Level2-Hard then move to WinScene, while the tutorial stays put with its exit
        // open.
        Assert.Equal(then, ActiveScene);
    }

    [Theory]
    [InlineData("Level1", "LoseSceneLevel1")]
    [InlineData("Level2", "LoseSceneLevel2")]
    [InlineData("Level1-Hard", "LoseSceneLevel1-Hard")]
    [InlineData("Level2-Hard", "LoseSceneLevel2-Hard")]
    [InlineData("Tutorial", "Tutorial")]
    public void FireContactDrainsThePlayerAndZeroLoadsTheLevelsLoseScene(string scene, string then)
    {
        EngineHost.Reset(scene);
        var level = new Level();
        // The first HUD child is the player's health bar.
        Slider bar = level.Hud.transform.GetChild(0).GetComponent<Slider>();
        var flames = new Collision(Make("Flames", "fireCollider"));
        Frames(1);
        level.Player.SendMessage("OnCollisionEnter", flames);
        // Contact with the refill object must not cost health. The static playerHealth stays at
        // 100.
        level.Player.SendMessage("OnCollisionStay", new Collision(level.Refill));
        Assert.Equal(100, playerDamageController.playerHealth);
        level.Player.SendMessage("OnCollisionStay", flames);
        // One flame contact after a 0.02 s frame costs 0.02.
        Assert.Equal(99.98f, bar.value, 3);
        // After a 100-second frame, one more flame contact must empty the health and load that
        // level's lose scene. The tutorial has no lose scene and stays loaded.
        Frames(1, 100);
        level.Player.SendMessage("OnCollisionStay", flames);
        Frames(1);
        Assert.Equal(then, ActiveScene);
    }

    [Fact]
    public void TheTimerDrainsEachRescueAddsOnceAndZeroLoses()
    {
        var level = new Level();
        var timer = level.Timer.GetComponent<TimerController>();
        // The third HUD child is the timer bar.
        Slider bar = level.Hud.transform.GetChild(2).GetComponent<Slider>();
        Frames(1, 40);
        // 40 s takes the timer from 100 to 80, a drain of 0.5 per second.
        Assert.Equal(80, bar.value, 3);
        Tap(KeyCode.H);
        // 99.98 fits 80 plus a 20-point rescue, minus 0.5/s over the tap's two 0.02 s frames. One
        // more second then brings it to 99.48.
        Assert.Equal(99.98f, timer.health, 3);
        Frames(1, 1);
        Assert.Equal(99.48f, timer.health, 3);
        Frames(1, 200);
        Assert.Equal("LoseScene", ActiveScene);
    }

    [Fact]
    public void CiviliansWalkToTheirWaypointAndHNearbySendsOneOutsideOnce()
    {
        var level = new Level();
        // Six civilian children are read in child order; civilians[0] is the one by the player.
        var civilians = Enumerable.Range(0, 6).Select(i => level.Civilians.transform.GetChild(i).GetComponent<civilianRsecue>()).ToArray();
        Frames(1, 1);
        AssertNear(new Vector3(3, 0, 3), civilians[0].transform.position);
        Tap(KeyCode.H);
        // A second H press must neither count the rescue again nor rescue another civilian.
        Tap(KeyCode.H);
        Assert.Equal(1, WinController.civilianCounter);
        Assert.Equal(new[] { true, false, false, false, false, false }, civilians.Select(c => c.rescued));
        Frames(1, 10);
        // Within ten seconds the rescued civilian must reach the Outside object's position.
        AssertNear(level.Outside.transform.position, civilians[0].transform.position);
    }

    [Fact]
    public void EscapePausesTimeAndShowsTheMenuThenResumes()
    {
        var level = new Level();
        var menu = level.PauseMenu.GetComponent<CanvasGroup>();
        var timer = level.Timer.GetComponent<TimerController>();
        Frames(1);
        Tap(KeyCode.Escape);
        Assert.Equal((1f, true, true, 0f), (menu.alpha, menu.interactable, menu.blocksRaycasts, Time.timeScale));
        var (time, health) = (Time.time, timer.health);
        Frames(5, 1);
        // Five one-second frames while paused must change neither Time.time nor the timer. Frames
        // at time scale 0 must therefore advance neither.
        Assert.Equal((time, health), (Time.time, timer.health));
        Tap(KeyCode.Escape);
        Assert.Equal((0f, false, false, 1f), (menu.alpha, menu.interactable, menu.blocksRaycasts, Time.timeScale));
    }

    [Fact]
    public void ReleasingXQuits()
    {
        new Level();
        Frames(1);
        EngineHost.Press(KeyCode.X);
        Frames(1);
        // Holding X does nothing; the quit happens on release.
        Assert.False(EngineHost.HasQuit);
        EngineHost.Release(KeyCode.X);
        Frames(1);
        Assert.True(EngineHost.HasQuit);
    }

    [Fact]
    public void LoseScreensReplayTheirLevelAndOfferEveryLevelAndQuit()
    {
        var screens = new (Type screen, string replays)[]
        {
            (typeof(RestartLevel1), "Level1"), (typeof(RestartLevel1Hard), "Level1-Hard"),
            (typeof(RestartLevel2), "Level2"), (typeof(RestartLevel2Hard), "Level2-Hard"),
        };
        foreach (var (screen, replays) in screens)
        {
            // PlayGame replays the screen's own level. The other four buttons load fixed levels,
            // whichever screen is shown.
            var buttons = new[] { ("PlayGame", replays), ("playEasyLevel1", "Level1"), ("playEasyLevel2", "Level2"),
                ("playHardLevel1", "Level1-Hard"), ("playHardLevel2", "Level2-Hard") };
            foreach (var (button, loads) in buttons)
            {
                // Resetting before each button makes every load start from LoseScene, so one
                // button's result can't carry into the next.
                EngineHost.Reset("LoseScene");
                // SendMessage calls the method by name, so these strings must match the screen
                // components' method names exactly.
                Make("Lose screen").AddComponent(screen).gameObject.SendMessage(button);
                Frames(1);
                Assert.Equal(loads, ActiveScene);
            }
            Make("Lose screen").AddComponent(screen).gameObject.SendMessage("QuitGame");
            Assert.True(EngineHost.HasQuit);
        }
    }
}
