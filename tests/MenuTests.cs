/*
 * Tests the menu scenes through a Session. Commands such as call, set, key and wait drive the UI,
 * and the assertions read Run's printed output, the session Log, the Host, and saved prefs through
 * Pref. A Session built with "Key=value" strings starts from those saved prefs, which lets a test
 * set up locks, cash or bought guns before the first scene. A scene change shows up as a "scene
 * Name" line after a short wait, and WaitFor is used where the mission takes longer to load.
 * HostTests checks that each mistyped command returns exactly one error line and leaves the
 * session working.
 */
using UnityEngine;
using Xunit;

/// <summary>Main menu, sound settings, level selection, gun store, Home.</summary>
public class MenuTests
{
    /// <summary>
    /// Prefix for pressing a main-menu button; the handler name is appended to it, so the trailing
    /// space is required.
    /// </summary>
    const string Menu = "call MainMenuUIManager MainMenuUIController ";

    [Fact]
    public void MainMenuShowsCashAndOpensLevelSelection()
    {
        // A saved Cash of 250 is shown as is; a fresh session shows 1000, the starting cash that
        // the other tests count from.
        using (var saved = new Session("Cash=250"))
            Assert.Contains("TotalCash: \"250\"", saved.Run("show TotalCash"));
        using var s = new Session();
        Assert.Contains("TotalCash: \"1000\"", s.Run("show TotalCash"));
        Assert.Contains("scene LevelSelection", s.Run(Menu + "SMode", "wait 0.1"));
        // Opening level selection from the menu also saves SMode under SceneName.
        Assert.Equal("SMode", PlayerPrefs.GetString("SceneName"));
    }

    [Fact]
    public void SettingAndHelpPanelsOpenCloseAndPage()
    {
        using var s = new Session();
        Assert.Contains("SettingPanel", s.Run(Menu + "Setting", "show Panel"));
        // Help opens on page 1, where no previous button is shown.
        var help = s.Run(Menu + "Help", "show");
        Assert.Contains("HelpPage1", help);
        Assert.DoesNotContain("HPrev", help);
        // HPrev on the first page changes nothing, so the show H output is identical before and
        // after it.
        Assert.Equal(s.Run("show H"), s.Run("call MainMenuUIManager HelpImageController HPrev", "show H"));
        // Two Next presses reach page 3; there the page 2 image and the Next button are hidden,
        // and HPrev is shown.
        var last = s.Run("call MainMenuUIManager HelpImageController HNext", "call MainMenuUIManager HelpImageController HNext", "show");
        Assert.Contains("HelpPage3", last);
        Assert.DoesNotContain("HelpPage2", last);
        Assert.DoesNotContain("HNext", last);
        Assert.Contains("HPrev", last);
        // Going back one page brings page 2 and the Next button back.
        var back = s.Run("call MainMenuUIManager HelpImageController HPrev", "show");
        Assert.Contains("HelpPage2", back);
        Assert.Contains("HNext", back);
        Assert.DoesNotContain("Panel", s.Run(Menu + "Close", "show Panel").Replace("scene", ""));
    }

    [Fact]
    public void StoreRateAndMoreLeaveTheMenu()
    {
        using var s = new Session();
        s.Run(Menu + "Rate", Menu + "More");
        // Rate and More call OpenURL, and the test reads those calls from the session Log.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.zombie.attack.sniper", s.Log.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=ExampleStudio", s.Log.ToString());
        Assert.Contains("scene GunStore", s.Run(Menu + "Store", "wait 0.1"));
        // Opening the store from the main menu saves Back as 0; from level selection it saves 1,
        // which the store uses to choose where its Back goes.
        Assert.Equal(0, s.Pref("Back"));
    }

    [Fact]
    public void EscapeAsksBeforeQuitting()
    {
        using var s = new Session();
        // Escape only opens the exit question; No closes it, and Escape can open it again.
        Assert.Contains("ExitMenu", s.Run("key Escape", "show Exit"));
        Assert.DoesNotContain("ExitMenu", s.Run("call MainMenuUIManager BtnExitYesNo ENo", "show Exit"));
        Assert.Contains("ExitMenu", s.Run("key Escape", "show Exit"));
        // Yes quits, which ends the host.
        Assert.Contains("quit", s.Run("call MainMenuUIManager BtnExitYesNo EYes"));
        Assert.True(s.Host.Ended);
    }

    [Fact]
    public void MenuZombiesPlayTheirClips()
    {
        using var s = new Session();
        var zombies = s.Run("show MenuZombie");
        Assert.Contains("MenuZombie1: plays walk", zombies);
        Assert.Contains("MenuZombie2: plays shamble", zombies);
        Assert.Contains("MenuZombie3: plays crawl", zombies);
    }

    [Fact]
    public void MusicAndSoundTogglesAreSavedAndGateEverySound()
    {
        using var s = new Session();
        // Both toggles start on, and menu music plays.
        Assert.Contains("MusicToggle: toggle on", s.Run(Menu + "Setting", "show Toggle"));
        Assert.Contains("SoundToggle: toggle on", s.Run("show Toggle"));
        Assert.Contains("Music: audio menu_music playing", s.Run("show Music"));
        // Each change takes two steps: set writes the toggle, then ToggleMusic reads it, pauses or
        // plays the music, and saves music as 0 or 1.
        Assert.Contains("paused", s.Run("set MusicToggle false", "call SoundController ToggleMusic", "show Music"));
        Assert.Equal(0, s.Pref("music"));
        Assert.Contains("playing", s.Run("set MusicToggle true", "call SoundController ToggleMusic", "show Music"));
        Assert.Equal(1, s.Pref("music"));

        // Turning sound off saves sound as 0, which every later scene reads.
        s.Run("set SoundToggle false", "call SoundController ToggleSound");
        Assert.Equal(0, s.Pref("sound"));
        var clicks = s.Run("show MainMenuUIManager");
        // With sound off, a Close click leaves the manager's output unchanged, so no click
        // one-shot was played.
        Assert.Equal(clicks, s.Run(Menu + "Close", "show MainMenuUIManager"));
        // The same absence of one-shots is checked in level selection, in the gun store after
        // Next, and in a mission, because the saved sound pref carries across scenes.
        Assert.DoesNotContain("one-shots", s.Run(Menu + "SMode", "wait 3", "show LevelManager"));
        Assert.DoesNotContain("one-shots", s.Run("call LevelManager Back", "wait 0.1", Menu + "Store", "wait 0.1",
            "call GunStoreManager BtnController Next", "show GunStoreManager"));
        s.Run("call GunStoreManager Back", "wait 0.1", Menu + "SMode", "wait 0.1", "call LevelManager SelectLevel 0");
        s.WaitFor("scene LightMappedScene");
        Assert.DoesNotContain("one-shots", s.Run("wait 6", "show GameManager"));
    }

    [Fact]
    public void StoryIsTypedOnTheFirstVisitOnly()
    {
        using var s = new Session();
        s.Run(Menu + "SMode", "wait 0.1");
        var start = s.Run("wait 1", "show");
        // The regex accepts any letters after Hometo, since how much of the story is typed after
        // one second is not pinned down.
        Assert.Matches("StoryText: \"Your Hometo\\w*\"", start);
        // The play button stays locked while the story is being typed.
        Assert.Contains("LetsPlay: button (not interactable)", start);
        // The trailing newline rules out the "(not interactable)" suffix, so after 25 more seconds
        // the button is usable and the full first sentence is shown.
        Assert.Contains("LetsPlay: button\n", s.Run("wait 25", "show LetsPlay"));
        Assert.Contains("StoryText: \"Your Hometown is attacked by Zombies.", s.Run("show Story"));
        Assert.DoesNotContain("Story", s.Run("call LevelManager LetsPlay", "show").Replace("LetsPlay", ""));
        // On a second visit to level selection the story is not shown again.
        Assert.DoesNotContain("Story", s.Run("call LevelManager Back", "wait 0.1", Menu + "SMode", "wait 1", "show"));
    }

    [Fact]
    public void LevelButtonsFollowTheLocksAndLoadTheMission()
    {
        // The prefs unlock level 2 and mark the story as seen, so the level buttons are shown
        // without typing.
        using var s = new Session("0_LevelLock_2=1", "StorySceneOne=1");
        var buttons = s.Run(Menu + "SMode", "wait 0.1", "show Level");
        // Level 0 is always usable, level 2 is usable because of its lock pref, and levels 1 and 3
        // stay locked.
        Assert.Contains("Level0: button\n", buttons);
        Assert.Contains("Level1: button (not interactable)", buttons);
        Assert.Contains("Level2: button\n", buttons);
        Assert.Contains("Level3: button (not interactable)", buttons);
        Assert.Contains("TotalCash: \"1000\"", s.Run("show TotalCash"));

        Assert.DoesNotContain("LoadingImage", s.Run("show Loading"));
        var loading = s.Run("call LevelManager SelectLevel 2", "wait 2", "show Loading");
        Assert.Contains("LoadingImage", loading);
        Assert.Contains("LoadingBar: slider ", loading);
        // After two seconds of loading the slider has moved past 0.
        Assert.DoesNotContain("LoadingBar: slider 0 of", loading);
        s.WaitFor("scene LightMappedScene");
        // Selecting level 2 saves it as LevelNumber, and the mission shows that level's objective
        // image.
        Assert.Equal(2, s.Pref("LevelNumber"));
        Assert.Contains("ObjectiveImage2", s.Run("show ObjectiveImage"));
    }

    [Fact]
    public void LevelSelectionGoesBackOrToTheStore()
    {
        using var s = new Session();
        Assert.Contains("scene MainMenuLive", s.Run(Menu + "SMode", "wait 0.1", "call LevelManager Back", "wait 0.1"));
        // Opening the store from level selection saves Back as 1, so the store's Back returns to
        // level selection; from the main menu it returns to the menu.
        Assert.Contains("scene GunStore", s.Run(Menu + "SMode", "wait 0.1", "call LevelManager Store", "wait 0.1"));
        Assert.Equal(1, s.Pref("Back"));
        Assert.Contains("scene LevelSelection", s.Run("call GunStoreManager Back", "wait 0.1"));
        Assert.Contains("scene MainMenuLive", s.Run("call LevelManager Back", "wait 0.1", Menu + "Store", "wait 0.1", "call GunStoreManager Back", "wait 0.1"));
    }

    [Fact]
    public void StoreStepsThroughTheGunsWithTheirStats()
    {
        // Starts with gun 1 bought, equipped and current, so the store opens on it showing
        // Equiped.
        using var s = new Session("CurrentGun=1", "EquipeGun=1", "BuyGun_1=1");
        var first = s.Run(Menu + "Store", "wait 0.1", "show");
        Assert.Contains("Gun1\n", first);
        Assert.Contains("Power: slider 70 of 0..150", first);
        Assert.Contains("Equiped: button", first);
        Assert.Contains("Previous: button", first);
        // A bought gun shows no lock.
        Assert.DoesNotContain("GunLock", first);

        // The next gun is not bought, so it shows its lock, its price and Buy, with its stat
        // sliders.
        var locked = s.Run("call GunStoreManager BtnController Next", "show");
        Assert.Contains("Gun2\n", locked);
        Assert.Contains("Price2: \"1500\"", locked);
        Assert.Contains("GunLock", locked);
        Assert.Contains("Buy: button", locked);
        Assert.Contains("MagazineSize: slider 26 of 0..50", locked);
        Assert.Contains("FireRate: slider 46 of 0..100", locked);
        Assert.Contains("Stability: slider 54 of 0..100", locked);

        // Seven more presses from Gun2 reach Gun8, the last one, where Next is hidden.
        for (int i = 0; i < 7; i++) s.Run("call GunStoreManager BtnController Next");
        var end = s.Run("show");
        Assert.Contains("Gun8\n", end);
        Assert.DoesNotContain("Next", end);
        // Eight Previous presses take Gun8 back to Gun0; the ninth press changes nothing because
        // Previous is hidden on the first gun.
        for (int i = 0; i < 9; i++) s.Run("call GunStoreManager BtnController Previous");
        var start = s.Run("show");
        Assert.Contains("Gun0\n", start);
        Assert.DoesNotContain("Previous", start);
        Assert.Contains("Equipe: button", start);
    }

    [Fact]
    public void BuyingAGunAsksThenPaysAndEquipping()
    {
        using var s = new Session();
        s.Run(Menu + "Store", "wait 0.1", "call GunStoreManager BtnController Next");
        // Buy first asks for confirmation, showing Gun1's price of 500.
        Assert.Contains("ConfirmText: \" $ 500\"", s.Run("call GunStoreManager BtnController Buy", "show Confirm"));
        // No closes the question without spending anything.
        Assert.DoesNotContain("Confirm", s.Run("call GunStoreManager YNButton No", "show Confirm").Replace("scene", ""));
        Assert.Equal(1000, s.Pref("Cash"));
        Assert.Equal(0, s.Pref("BuyGun_1"));

        // Yes pays 1000 − 500 = 500, saves BuyGun_1, unlocks the gun and offers Equipe.
        var bought = s.Run("call GunStoreManager BtnController Buy", "call GunStoreManager YNButton Yes", "show");
        Assert.Equal(500, s.Pref("Cash"));
        Assert.Equal(1, s.Pref("BuyGun_1"));
        Assert.Contains("Equipe: button", bought);
        Assert.DoesNotContain("GunLock", bought);
        Assert.Contains("TotalCash: \"$ 500\"", bought);
        // Equipe saves the gun index under both EquipeGun and CurrentGun.
        Assert.Contains("Equiped: button", s.Run("call GunStoreManager BtnController Equipe", "show Equip"));
        Assert.Equal(1, s.Pref("EquipeGun"));
        Assert.Equal(1, s.Pref("CurrentGun"));
    }

    [Fact]
    public void BuyingWithoutEnoughCashShowsTheMessage()
    {
        using var s = new Session();
        // Two Next presses reach Gun2 at 1500, more than the starting 1000, so Buy shows the cash
        // message instead of the confirmation.
        s.Run(Menu + "Store", "wait 0.1", "call GunStoreManager BtnController Next", "call GunStoreManager BtnController Next");
        var refused = s.Run("call GunStoreManager BtnController Buy", "show");
        Assert.Contains("NotEnoughCash", refused);
        Assert.DoesNotContain("ConfirmBuy", refused);
        // Yes after OK buys nothing because no confirmation was opened; cash and BuyGun_2 are
        // unchanged.
        Assert.DoesNotContain("NotEnoughCash", s.Run("call GunStoreManager OKButton", "call GunStoreManager YNButton Yes", "show"));
        Assert.Equal(1000, s.Pref("Cash"));
        Assert.Equal(0, s.Pref("BuyGun_2"));
    }

    [Fact]
    public void HomeRunsEachScenesQuitHandling()
    {
        // Home quits from the main menu and from level selection.
        using (var menu = new Session())
            Assert.Contains("quit", menu.Run("key Home"));
        using (var levels = new Session())
            Assert.Contains("quit", levels.Run(Menu + "SMode", "wait 0.1", "key Home"));
        using (var store = new Session("MainMenuLoading=1"))
        {
            // In the store, Home does not quit; instead it clears MainMenuLoading.
            Assert.DoesNotContain("quit", store.Run(Menu + "Store", "wait 0.1", "key Home"));
            Assert.Equal(0, store.Pref("MainMenuLoading"));
        }
        using var mission = Session.Mission(0, "MainMenuLoading=1");
        // In a mission Home quits, and the saved MainMenuLoading is 0 after a restart.
        Assert.Contains("quit", mission.Run("key Home"));
        mission.Restart();
        Assert.Equal(0, mission.Pref("MainMenuLoading"));
    }
}

/// <summary>The start: a mistyped command prints one error line and play goes on.</summary>
public class HostTests
{
    [Fact]
    public void MistypedCommandsPrintOneErrorLine()
    {
        using var s = new Session();
        s.Run("call MainMenuUIManager MainMenuUIController SMode", "wait 0.1");
        // Each bad command is run on its own and must return exactly its one error line, including
        // the trailing newline.
        foreach (var (command, error) in new[]
        {
            ("call Nobody Back", "error: no active object named Nobody\n"),
            ("call LevelManager Fly", "error: no public method Fly with no argument on LevelManager\n"),
            ("call LevelManager SelectLevel zero", "error: SelectLevel on LevelManager does not take zero\n"),
            ("set LevelManager 3", "error: LevelManager has no toggle or slider\n"),
            ("wait soon", "error: not a number: soon\n"),
            ("key F1", "error: no key F1\n"),
            ("jump", "error: unknown command jump (call, set, key, drag, wait, show, prefs, quit)\n"),
        })
            Assert.Equal(error, s.Run(command));
        // After all the errors the session still obeys commands and can leave level selection.
        Assert.Contains("scene MainMenuLive", s.Run("call LevelManager Back", "wait 0.1"));
    }
}
