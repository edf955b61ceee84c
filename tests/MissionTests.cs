/*
 * Tests missions from the objective panel to the summary. Session.Mission loads a level with
 * optional saved prefs, Begin presses start, drag and Shoot aim and fire, and wait moves play time
 * forward. The assertions read the printed scene, prefs through Pref, and GameManagerScript fields
 * through Game. AssertFailed holds the checks shared by every losing path, given the expected
 * reason text and the cash saved after the failure.
 */
using UnityEngine;
using Xunit;

/// <summary>A mission from its objective to its summary.</summary>
public class MissionTests
{
    const string AllGuns = "BuyGun_6=1";
    /// <summary>
    /// Purchase prefs for guns 1 to 6, so that every level's required gun is already owned when all
    /// twelve levels are visited.
    /// </summary>
    static readonly string[] Bought = { "BuyGun_1=1", "BuyGun_2=1", "BuyGun_3=1", "BuyGun_4=1", "BuyGun_5=1", AllGuns };

    /// <summary>
    /// Looks the manager up again on each access, so it always reads the manager of the scene
    /// currently loaded.
    /// </summary>
    static GameManagerScript Game => GameObject.Find("GameManager").GetComponent<GameManagerScript>();

    [Fact]
    public void EachLevelTypesItsObjective()
    {
        string[] objectives =
        {
            "Kill All Zombies in 1 Min.", "Kill 4 Zombies in 1 Min.", "Kill 5 Zombies in 1 Min.", "Kill 6 Zombies in 1 Min.",
            "Kill 6 Zombies in 1 Min 30 sec.", "Kill 10 Zombies in 1 Min 10 sec.", "Kill 6 Zombies in 1 Min 30 sec.",
            "Kill 8 Zombies in 1 Min.", "Kill All Zombies in 2Min ", "Kill 12 Zombies in 3Min ", "Kill 7 Zombies in 2 Min.", "Kill 10 enemies in 2 Min.",
        };
        // Level cash reward and minimum headshots by level index; an empty heads entry means the
        // minimum text is printed empty.
        int[] cash = { 120, 140, 180, 250, 275, 320, 300, 250, 350, 400, 450, 450 };
        string[] heads = { "", "1", "2", "", "3", "", "3", "4", "", "4", "5", "6" };
        using var s = new Session(Bought);
        s.Run("call MainMenuUIManager MainMenuUIController SMode", "wait 0.1");
        // Each pass selects the level, waits for the mission to load, checks the objective panel
        // after 6 seconds, and then exits back to level selection for the next index.
        for (int level = 0; level < 12; level++)
        {
            s.Run("call LevelManager SelectLevel " + level);
            s.WaitFor("scene LightMappedScene");
            Assert.Contains("StartButton: button (not interactable)", s.Run("show StartButton"));
            var shown = s.Run("wait 6", "show");
            Assert.Contains("Objective: \"" + objectives[level] + "\"", shown);
            Assert.Contains("LevelCash: \"Level Cash: $ " + cash[level] + "\"", shown);
            Assert.Contains("MinHeadShot: \"" + (heads[level] == "" ? "" : "Minimum HeadShot: " + heads[level]) + "\"", shown);
            Assert.Contains("StartButton: button\n", shown);
            Assert.Contains("ObjectiveImage" + level + "\n", shown);
            // The player is placed at x = 100 × level, so level 3 expects (300, 0, 0).
            Assert.Contains("Player: sway 0, at (" + 100 * level + ", 0, 0)", shown);
            Assert.DoesNotContain("UpgradeButton", shown);
            s.Run("call GamePlayUIManager GB_E_NL Exit", "wait 0.1");
        }
    }

    [Fact]
    public void LockedGunLevelSendsThePlayerToUpgrade()
    {
        // Level 1 is unlocked but gun 1 is not bought, so the objective panel offers an upgrade
        // instead of Start and saves GunUpgrade as 1.
        using var s = Session.Mission(1, "0_LevelLock_1=1");
        var prompt = s.Run("wait 6", "show");
        Assert.Contains("UpgradeButton: button", prompt);
        Assert.Contains("UpgradeText: \"Upgraded Gun Needed \"", prompt);
        Assert.DoesNotContain("StartButton", prompt);
        Assert.Equal(1, s.Pref("GunUpgrade"));

        var store = s.Run("call GamePlayUIManager Store", "wait 0.1", "show");
        Assert.Contains("scene GunStore", store);
        // The store opens directly on Gun1, the gun this level needs.
        Assert.Contains("Gun1\n", store);
        Assert.Contains("Price1: \"500\"", store);
        s.Run("call GunStoreManager BtnController Buy", "call GunStoreManager YNButton Yes", "call GunStoreManager BtnController Equipe");
        Assert.Equal(1, s.Pref("EquipeGun"));
        Assert.Contains("scene LevelSelection", s.Run("call GunStoreManager Back", "wait 0.1"));
        s.Run("call LevelManager SelectLevel 1");
        s.WaitFor("scene LightMappedScene");
        var ready = s.Run("wait 6", "show");
        Assert.Contains("StartButton: button\n", ready);
        Assert.DoesNotContain("UpgradeButton", ready);
        // Once Gun1 is bought and equipped, the level starts with that gun's round counts.
        Assert.Contains("Gun1: rounds 5 loaded, 18 in reserve", s.Begin() + s.Run("show Gun"));
    }

    [Fact]
    public void StartSetsPlayGoing()
    {
        using var s = Session.Mission(0);
        var objective = s.Run("wait 6", "show");
        // Before Begin the time scale is 0 and the zombies and gameplay UI are not shown.
        Assert.Contains("time scale 0", objective);
        Assert.DoesNotContain("Zombie0_0", objective);
        Assert.DoesNotContain("GamePlayCanvas", objective);
        s.Begin();
        var play = s.Run("wait 1", "show");
        Assert.Contains("time scale 1", play);
        Assert.DoesNotContain("ObjectivePanel", play);
        foreach (var part in new[] { "Zombie0_0", "Zombie0_3", "Civilian0", "GunView", "GamePlayCanvas", "Timer: \"00:58\"", "EnemyCountText: \"0 / 4\"", "Bullets: \" 15/5\"" })
            Assert.Contains(part, play);
        // Three more seconds take the timer from 00:58 to 00:55.
        Assert.Contains("Timer: \"00:55\"", s.Run("wait 3", "show Timer"));
    }

    [Fact]
    public void AimShootHoldBreathAndZoom()
    {
        using var s = Session.Mission(0, "BuyGun_2=1", "EquipeGun=2");
        s.Begin();
        Assert.Contains("Gun2: rounds 5 loaded, 21 in reserve", s.Run("show Gun"));
        // Dragging 281 pixels sideways turns the player to 28.1, which is 0.1 degree per pixel.
        Assert.Contains("Player: sway 0, at (0, 0, 0) facing 28.1", s.Run("drag 281 0", "show Player"));
        // Dragging 300 pixels gives pitch -30 by the same ratio, aiming far above the zombies.
        Assert.Contains("Camera: fov 60 pitch -30", s.Run("drag 0 300", "show Camera"));
        Assert.Contains("Bullets: \" 21/4\"", s.Shoot());
        Assert.Contains("Bullets: \" 18/3\"", s.Shoot(4));
        // With the aim off target, none of the shots kill.
        Assert.Equal(0, Game.kill_Count);

        // Releasing the breath button brings sway back, and holding it stops the sway.
        Assert.Contains("sway 1", s.Run("call Player OnPointerUp breath", "wait 0.5", "show Player"));
        Assert.Contains("sway 0", s.Run("call Player OnPointerDown breath", "wait 0.5", "show Player"));
        // The zoom slider takes effect only when sliderInput is called after it is set.
        Assert.Contains("Camera: fov 15", s.Run("set ZoomSlider 3", "call Player sliderInput", "show Camera"));
    }

    [Fact]
    public void KillsCountAsHeadOrBodyShots()
    {
        using var s = Session.Mission(0);
        s.Begin();
        // The default aim hits Zombie0_0 in the head: the counter reads 1 of 4, the slider shows 3
        // remaining, and the zombie is removed.
        var head = s.Run("call Player OnPointerDown shoot", "wait 0.1", "show");
        Assert.Contains("EnemyCountText: \"1 / 4\"", head);
        Assert.Contains("EnemyCount: slider 3 of 0..4", head);
        Assert.Contains("HeadShotPopup", head);
        Assert.DoesNotContain("Zombie0_0", head);
        // The headshot popup is gone after 1.5 seconds.
        Assert.DoesNotContain("HeadShotPopup", s.Run("wait 1.5", "show Popup"));

        // Dragging down 15 pixels lowers the aim to body height; the first shot after that does
        // not change the count.
        s.Run("drag 0 -15");
        Assert.Contains("EnemyCountText: \"1 / 4\"", s.Shoot());
        var body = s.Run("call Player OnPointerDown shoot", "wait 0.1", "show");
        Assert.Contains("EnemyCountText: \"2 / 4\"", body);
        Assert.Contains("BodyShotPopup", body);
        Assert.Equal((1, 1), (Game.headShotCount, Game.bodyShotCount));
    }

    [Fact]
    public void FourHeadShotsWinLevelZero()
    {
        using var s = Session.Mission(0);
        s.Begin();
        // Four headshots kill all four level-0 zombies, which wins the level.
        s.Shoot(4);
        var won = s.Run("wait 1", "show");
        Assert.Contains("LevelCompletedPanel", won);
        Assert.Contains("SummaryPanel", won);
        Assert.DoesNotContain("LevelFailedPanel", won);
        Assert.Equal(1, s.Pref("0_LevelLock_1"));
        // The win saves cash straight away, while the summary is still counting up to 200 after
        // one second.
        Assert.Equal(1200, s.Pref("Cash"));
        Assert.DoesNotContain("CashEarned: \"200\"", won);
        var summary = s.Run("wait 5", "show");
        // Worked totals: 4 headshots bring 80, and the level reward of 120 makes 200, which
        // matches the saved 1200 − 1000.
        foreach (var count in new[] { "HeadShots: \"4\"", "HeadShotCash: \"80\"", "BodyShots: \"0\"", "TotalKilled: \"4\"", "ShotCash: \"80\"", "LevelCashEarned: \"120\"", "CashEarned: \"200\"", "CompletedNextLevel: button\n" })
            Assert.Contains(count, summary);
        Assert.Equal(1200, s.Pref("Cash"));
    }

    /// <summary>
    /// Checks shared by every losing path: the failed panel shows the reason, the cash already
    /// saved equals cash, level 1 stays locked, and after 3 more seconds the retry and back buttons
    /// are usable.
    /// </summary>
    static void AssertFailed(Session s, string reason, int cash)
    {
        var failed = s.Run("wait 1.5", "show");
        Assert.Contains("LevelFailedPanel", failed);
        Assert.Contains("Reason: \"" + reason + "\"", failed);
        Assert.DoesNotContain("LevelCompletedPanel", failed);
        Assert.Equal(cash, s.Pref("Cash"));
        Assert.Equal(0, s.Pref("0_LevelLock_1"));
        var summary = s.Run("wait 3", "show");
        Assert.Equal(cash, s.Pref("Cash"));
        // The summary counts up and frees its buttons while the time scale is 0.
        if (cash > 1000) Assert.Contains("CashEarned: \"" + (cash - 1000) + "\"", summary);
        Assert.Contains("FailedRetry: button\n", summary);
        Assert.Contains("FailedGoBack: button\n", summary);
    }

    [Fact]
    public void TheClockRunningOutFailsTheLevel()
    {
        using var s = Session.Mission(0);
        s.Begin();
        s.Shoot();
        s.Run("wait 59");
        // One kill then 59 seconds of waiting runs out the clock, with 1020 saved from the single
        // kill.
        AssertFailed(s, " ' Time Out ' ", 1020);
    }

    [Fact]
    public void SpendingEveryRoundFailsTheLevel()
    {
        using var s = Session.Mission(0);
        s.Begin();
        // Aiming far above the zombies makes all 20 shots miss, which uses up the rounds without
        // earning cash.
        s.Run("drag 0 300");
        s.Shoot(20);
        AssertFailed(s, " ' Bullets End ' ", 1000);
    }

    [Fact]
    public void ShootingACivilianFailsTheLevel()
    {
        using var s = Session.Mission(0);
        s.Begin();
        s.Shoot();
        // After one kill, turning 28.1 degrees aims at the civilian, and shooting it ends the
        // level.
        s.Run("drag 281 0");
        s.Shoot();
        AssertFailed(s, " 'Civilian Died ' ", 1020);
    }

    [Fact]
    public void KillsWithoutEnoughHeadShotsFailTheLevel()
    {
        using var s = Session.Mission(2, "0_LevelLock_2=1");
        s.Begin();
        // Body-height shots kill without headshots, so level 2's headshot minimum is not met, and
        // level 3 stays locked despite the kills.
        s.Run("drag 0 -15");
        s.Shoot(10);
        Assert.Equal(0, Game.headShotCount);
        AssertFailed(s, " ' Objective Incomplete ' ", 1050);
        Assert.Equal(0, s.Pref("0_LevelLock_3"));
    }

    [Fact]
    public void PauseResumeRestartAndLeaving()
    {
        using var s = Session.Mission(0);
        s.Begin();
        // Pausing sets the time scale to 0, stops the tick and the music, and shows the objective
        // again.
        var paused = s.Run("wait 2", "call GamePlayUIManager Pause", "wait 3", "show");
        Assert.Contains("time scale 0", paused);
        Assert.Contains("PausePanel", paused);
        Assert.Contains("PauseObjective: \"Kill All Zombies in 1 Min.\"", paused);
        Assert.Contains("TimerSound: audio tick stopped (disabled)", paused);
        Assert.Contains("Music: audio mission_music stopped", paused);
        Assert.DoesNotContain("GamePlayCanvas", paused);
        // A second Pause while paused changes nothing: the panel and timer print the same, with
        // time still stopped.
        Assert.Equal(s.Run("show Pause") + s.Run("show Timer"), s.Run("call GamePlayUIManager Pause", "wait 1", "show Pause") + s.Run("show Timer"));
        var resumed = s.Run("call GamePlayUIManager Resume", "show");
        Assert.Contains("time scale 1", resumed);
        // Resuming continues from 00:57 and counts down again.
        Assert.Contains("Timer: \"00:57\"", resumed);
        Assert.Contains("Timer: \"00:56\"", s.Run("wait 1", "show Timer"));

        var restarted = s.Run("call GamePlayUIManager Restart", "wait 0.1", "show");
        Assert.Contains("scene LightMappedScene", restarted);
        Assert.Contains("ObjectiveImage0", restarted);
        // Each end-of-level button returns to level selection; the level is reloaded before the
        // next button is tried.
        foreach (var button in new[] { "GOBack", "Exit", "NextLevel" })
        {
            Assert.Contains("scene LevelSelection", s.Run("call GamePlayUIManager GB_E_NL " + button, "wait 0.1"));
            s.Run("call LevelManager SelectLevel 0");
            s.WaitFor("scene LightMappedScene");
        }
        Assert.Contains("scene GunStore", s.Run("call GamePlayUIManager Store", "wait 0.1"));
        // Opening the store from a mission saves Back as 1.
        Assert.Equal(1, s.Pref("Back"));
    }

    [Fact]
    public void DieCamDestroyRemovesTheDeadPlayer()
    {
        using var s = Session.Mission(0);
        // Creates an object with the clone name that DieCamDestroy removes.
        new GameObject("PlayerDeadObj(Clone)");
        Assert.Contains("PlayerDeadObj(Clone)", s.Run("show PlayerDead"));
        Assert.DoesNotContain("PlayerDeadObj(Clone)", s.Run("call GameManager DieCamDestroy", "show PlayerDead"));
        // A second call, with nothing left to remove, still completes.
        Assert.Contains("called", s.Run("call GameManager DieCamDestroy"));
    }

    [Fact]
    public void WinningTheLastLevelCongratulatesAndPlayAgainResets()
    {
        // The last level, unlocked and with every gun bought and gun 6 equipped.
        using var s = Session.Mission(11, "0_LevelLock_11=1", "0_LevelLock_5=1", "BuyGun_1=1", "BuyGun_2=1", "BuyGun_3=1", "BuyGun_4=1", "BuyGun_5=1", AllGuns, "EquipeGun=6", "CurrentGun=6");
        s.Begin();
        s.Shoot(10);
        Assert.Contains("LevelCompletedPanel", s.Run("wait 1.5", "show Panel"));
        // Winning the last level sets the static isReset flag, and NextLevel then shows the
        // congratulations screen.
        Assert.True(GameManagerScript.isReset);
        Assert.Contains("Congratulations", s.Run("call GamePlayUIManager GB_E_NL NextLevel", "wait 0.1", "show Congratulations"));
        Assert.DoesNotContain("Congratulations", s.Run("call LevelReset ResetLevels PlayAgain", "wait 0.1", "show Congratulations"));
        // PlayAgain clears the level locks and purchases but keeps gun 0 bought, resets the
        // equipped and current gun to 0, and locks level 1 again.
        Assert.Equal((0, 0, 0), (s.Pref("0_LevelLock_5"), s.Pref("0_LevelLock_11"), s.Pref("BuyGun_6")));
        Assert.Equal((1, 0, 0), (s.Pref("BuyGun_0"), s.Pref("EquipeGun"), s.Pref("CurrentGun")));
        Assert.Contains("Level1: button (not interactable)", s.Run("show Level1"));
    }
}
