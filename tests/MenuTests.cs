/*
 * Exercises the menu scene 0 through its MainMenu and level_lock scripts, and in a few tests the
 * gameplay scene: panels, tractor choice, level locks, rewarded videos, purchases, ads, the quit
 * dialog, sound and outside links. Progress and choices live in PlayerPrefs, and Engine.LoadScene
 * reloads a scene without Open's reset, so tests write prefs and reload to see what a fresh menu
 * restores. Advertisement.testVideo gives the result of the next rewarded video, StoreBilling.paid
 * lists the products whose purchase succeeds, and AdsManager.Instance.calls records each ad asked
 * for.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Game;

public class MenuTests
{
    /// <summary>
    /// Evaluated on every use, so after a reload it reaches the new scene's MainMenu.
    /// </summary>
    static MainMenu Menu => Script<MainMenu>();

    [Fact]
    public void MenuStartRestoresWhatThePlayerLeft()
    {
        // A first start with nothing saved stores "levels" as 1 and shows the banner.
        Open(0);
        Assert.Equal(1, PlayerPrefs.GetInt("levels"));
        Assert.True(AdsManager.Instance.banner);
        PlayerPrefs.SetString("tractor", "blue");
        PlayerPrefs.SetString("unLockBlue", "true");
        PlayerPrefs.SetString("adsShow", "false");
        Menu.SoundOn();
        // levelNo 5 with comingFromNext makes the reloaded menu open straight on Levels, where
        // Lock5 is hidden and Lock6 shown even though "levels" is still 1.
        MainMenu.levelNo = 5;
        MainMenu.comingFromNext = true;
        // Calls are cleared just before the reload, so the empty check covers only this start,
        // made with adsShow "false".
        AdsManager.Instance.calls.Clear();
        Engine.LoadScene(0);
        Engine.RunFrames(1);
        Assert.False(Shown("Lock5"));
        Assert.True(Shown("Lock6"));
        // s2 rather than s1 shows because SoundOn was called before the reload.
        Assert.True(Shown("s2"));
        Assert.False(Shown("s1"));
        Assert.True(Shown("bluetick") && Shown("BlueGlow") && Shown("blueTractor") && Shown("LeftNBtn"));
        Assert.False(Shown("redtick") || Shown("blueLock") || Shown("redTractor"));
        Assert.True(Shown("Levels"));
        Assert.False(Shown("Menu") || Shown("removeAdsBtn"));
        Assert.True(Shown("unlockAllBtn"));
        Assert.Empty(AdsManager.Instance.calls);
        // The start uses comingFromNext and sets it back to false.
        Assert.False(MainMenu.comingFromNext);
    }

    [Fact]
    public void SavedTractorIsRestoredOnlyWhenUnlockedAndUnknownFallsBackToRed()
    {
        Open(0);
        // "green" is saved but was never unlocked, so the start leaves red ticked and greenLock
        // up.
        PlayerPrefs.SetString("tractor", "green");
        Engine.LoadScene(0);
        Engine.RunFrames(1);
        Assert.False(Shown("greentick"));
        Assert.True(Shown("redtick") && Shown("greenLock"));
        // An unknown name is written back as "red"; unLockOrange "true" alone is enough to hide
        // orangeLock.
        PlayerPrefs.SetString("tractor", "purple");
        PlayerPrefs.SetString("unLockOrange", "true");
        Engine.LoadScene(0);
        Engine.RunFrames(1);
        Assert.Equal("red", PlayerPrefs.GetString("tractor"));
        Assert.True(Shown("redtick") && Shown("redGlow"));
        Assert.False(Shown("orangeLock"));
    }

    [Fact]
    public void MenuNavigationMovesBetweenPanels()
    {
        Open(0);
        // Play goes from Menu to tractorSelection, TStoLs on to Levels, LsbacktoTs and BackTS back
        // again, and BackCars returns to Menu.
        Menu.Play();
        Assert.True(Shown("tractorSelection"));
        Assert.False(Shown("Menu"));
        Menu.TStoLs();
        Assert.True(Shown("Levels"));
        Menu.LsbacktoTs();
        Assert.True(Shown("tractorSelection"));
        Menu.TStoLs();
        Menu.BackTS();
        Assert.False(Shown("Levels"));
        Menu.BackCars();
        Assert.True(Shown("Menu"));
        Assert.False(Shown("tractorSelection"));
        // more hides the banner and cancelbtn brings it back, unless adsShow is "false", in which
        // case the banner stays off.
        Menu.more();
        Assert.True(Shown("morePanel"));
        Assert.False(AdsManager.Instance.banner);
        Menu.cancelbtn();
        Assert.True(Shown("Menu"));
        Assert.False(Shown("morePanel"));
        Assert.True(AdsManager.Instance.banner);
        PlayerPrefs.SetString("adsShow", "false");
        Menu.more();
        Menu.cancelbtn();
        Assert.False(AdsManager.Instance.banner);
    }

    [Fact]
    public void LockedTractorIsUnlockedByAFinishedVideo()
    {
        Open(0);
        // Choosing a locked tractor opens videoDlg instead of selecting it.
        Menu.greenTractorSelected();
        Assert.True(Shown("videoDlg"));
        Assert.False(Shown("greentick"));
        Advertisement.testVideo = ShowResult.Finished;
        // A Finished video unlocks green, saves it as the chosen tractor and ticks it with its
        // glow.
        Menu.watchVideoFtn();
        Assert.Equal("true", PlayerPrefs.GetString("unLockGreen"));
        Assert.Equal("green", PlayerPrefs.GetString("tractor"));
        Assert.True(Shown("greentick") && Shown("GreenGlow"));
        Assert.False(Shown("redtick") || Shown("greenLock") || Shown("videoDlg"));
        Menu.RedTractorSelected();
        Assert.Equal("red", PlayerPrefs.GetString("tractor"));
        Assert.True(Shown("redtick"));
        Assert.False(Shown("greentick"));
        // Once unlocked, green is chosen again without the dialog.
        Menu.greenTractorSelected();
        Assert.True(Shown("greentick"));
        Assert.False(Shown("videoDlg"));
    }

    [Fact]
    public void SkippedOrMissingVideoGrantsNothing()
    {
        Open(0);
        Menu.OrangeTractorSelected();
        // Skipped grants nothing: unLockOrange stays unset and the dialog stays open.
        Advertisement.testVideo = ShowResult.Skipped;
        Menu.watchVideoFtn();
        Assert.Equal("", PlayerPrefs.GetString("unLockOrange"));
        Assert.True(Shown("videoDlg"));
        // The next request shows novideoText for about two seconds: still up at 1.9 s, gone at 2.1
        // s.
        Menu.watchVideoFtn();
        Assert.True(Shown("novideoText"));
        Engine.RunSeconds(1.9f);
        Assert.True(Shown("novideoText"));
        Engine.RunSeconds(0.2f);
        Assert.False(Shown("novideoText"));
        // Closing the dialog leaves "tractor" as red.
        Menu.CloseWatchVideoDlg();
        Assert.False(Shown("videoDlg"));
        Assert.Equal("red", PlayerPrefs.GetString("tractor"));
    }

    [Fact]
    public void PickedLevelLoadsGameplayAfterTheLoadingPanel()
    {
        Open(0);
        // Level7 sets levelNo to 7, swaps Levels for controlSel and asks for an interstitial.
        Menu.Level7();
        Assert.Equal(7, MainMenu.levelNo);
        Assert.False(Shown("Levels"));
        Assert.True(Shown("controlSel"));
        Assert.Contains("ShowInterstitial", AdsManager.Instance.calls);
        // Once lading is active, scene 1 loads after about two seconds (still 0 at 1.9 s, 1 at 2.1
        // s); level 7 then starts with Lev_4 and attachSprayer.
        Obj("lading").SetActive(true);
        Engine.RunSeconds(1.9f);
        Assert.Equal(0, Application.loadedLevel);
        Engine.RunSeconds(0.2f);
        Assert.Equal(1, Application.loadedLevel);
        Engine.RunFrames(1);
        Assert.True(Shown("Lev_4") && Shown("attachSprayer"));
    }

    [Fact]
    public void LevelLocksFollowSavedLevelsAndRewards()
    {
        Open(0);
        // With 4 saved, Lock2 to Lock4 are hidden and Lock5 is the first one shown.
        PlayerPrefs.SetInt("levels", 4);
        Engine.LoadScene(0);
        Engine.RunFrames(1);
        Assert.False(Shown("Lock2") || Shown("Lock3") || Shown("Lock4"));
        Assert.True(Shown("Lock5"));
        var locks = Script<level_lock>();
        locks.showRewardedDlg();
        Assert.True(Shown("RewardedPanel"));
        // With no video set, noVideoText shows and is gone by 2.1 s; a Failed video keeps 4, and a
        // Finished one raises "levels" to 5, hides Lock5 and closes the panel.
        locks.watchVideoHere();
        Assert.True(Shown("noVideoText"));
        Engine.RunSeconds(2.1f);
        Assert.False(Shown("noVideoText"));
        Advertisement.testVideo = ShowResult.Failed;
        locks.watchVideoHere();
        Assert.Equal(4, PlayerPrefs.GetInt("levels"));
        Advertisement.testVideo = ShowResult.Finished;
        locks.watchVideoHere();
        Assert.Equal(5, PlayerPrefs.GetInt("levels"));
        Assert.False(Shown("Lock5") || Shown("RewardedPanel"));
        locks.showRewardedDlg();
        locks.CloseVideoDlg();
        Assert.False(Shown("RewardedPanel"));
        // Setting unlockAll to "true" is picked up within a frame: "levels" becomes 15, Lock15
        // hides and the flag is written back as "false".
        PlayerPrefs.SetString("unlockAll", "true");
        Engine.RunFrames(1);
        Assert.Equal(15, PlayerPrefs.GetInt("levels"));
        Assert.False(Shown("Lock15"));
        Assert.Equal("false", PlayerPrefs.GetString("unlockAll"));
        // One more reward, or level 15 completed, leaves "levels" at 16: every lock stays hidden and none past the last is asked for.
        Advertisement.testVideo = ShowResult.Finished;
        locks.watchVideoHere();
        Assert.Equal(16, PlayerPrefs.GetInt("levels"));
        // The reload's console output is captured and searched for "Exception"; the console is
        // restored before asserting, so a failure reports normally.
        var printed = new StringWriter();
        var console = Console.Out;
        Console.SetOut(printed);
        Engine.LoadScene(0);
        Engine.RunFrames(1);
        Console.SetOut(console);
        Assert.DoesNotContain("Exception", printed.ToString());
        // Range(2, 14) covers Lock2 through Lock15.
        Assert.All(Enumerable.Range(2, 14), n => Assert.False(Shown("Lock" + n)));
    }

    [Fact]
    public void LevelUnlockRaisesButNeverLowersLevels()
    {
        // At level 3, activating l saves "levels" as 4, one past the level; with 9 saved,
        // activating com leaves it at 9.
        Open(1, 3);
        Obj("l").SetActive(true);
        Assert.Equal(4, PlayerPrefs.GetInt("levels"));
        PlayerPrefs.SetInt("levels", 9);
        Obj("com").SetActive(true);
        Assert.Equal(9, PlayerPrefs.GetInt("levels"));
    }

    [Fact]
    public void UnpaidPurchaseGrantsNothingAndPaidOneGrantsItsProduct()
    {
        Open(0);
        // Without payment both purchases are still requested, adsremoved then allunlocklevels, yet
        // adsShow stays unset, "levels" stays 1 and the banner stays on.
        Menu.removeADSCall();
        Menu.unlockAllLevelsCall();
        Engine.RunFrames(1);
        Assert.Equal(new[] { "adsremoved", "allunlocklevels" }, StoreBilling.asked.GetRange(StoreBilling.asked.Count - 2, 2));
        Assert.Equal("", PlayerPrefs.GetString("adsShow"));
        Assert.Equal(1, PlayerPrefs.GetInt("levels"));
        Assert.True(AdsManager.Instance.banner);
        // Once paid, the same calls write adsShow "false", drop the banner and set "levels" to 15;
        // after a reload neither purchase button shows.
        StoreBilling.paid.Add("adsremoved");
        StoreBilling.paid.Add("allunlocklevels");
        Menu.removeADSCall();
        Menu.unlockAllLevelsCall();
        Engine.RunFrames(1);
        Assert.Equal("false", PlayerPrefs.GetString("adsShow"));
        Assert.False(AdsManager.Instance.banner);
        Assert.Equal(15, PlayerPrefs.GetInt("levels"));
        Assert.False(Shown("Lock15"));
        Engine.LoadScene(0);
        Engine.RunFrames(1);
        Assert.False(Shown("unlockAllBtn") || Shown("removeAdsBtn"));
    }

    [Fact]
    public void GameplayPurchaseRemovesAds()
    {
        Open(1);
        StoreBilling.paid.Add("adsremoved");
        // After a paid ad removal in gameplay, Main_Menu asks for no interstitial, unlike in the
        // pause test.
        Script<GamePlayTractor>().removeAdsCall();
        AdsManager.Instance.calls.Clear();
        Script<GamePlayTractor>().Main_Menu();
        Engine.RunFrames(2);
        Assert.Empty(AdsManager.Instance.calls);
    }

    [Fact]
    public void BackKeyTogglesQuitDialogWithAds()
    {
        Open(0);
        // Escape on Menu opens quit, shows the native ad and asks for the quit ad; a second Escape
        // closes both, and no() closes them too.
        Engine.PressKey(KeyCode.Escape);
        Engine.RunFrames(1);
        Assert.True(Shown("quit"));
        Assert.True(AdsManager.Instance.nativeAd);
        Assert.Contains("QuitApplovinHeyzappUnity", AdsManager.Instance.calls);
        Engine.PressKey(KeyCode.Escape);
        Engine.RunFrames(1);
        Assert.False(Shown("quit") || AdsManager.Instance.nativeAd);
        Engine.PressKey(KeyCode.Escape);
        Engine.RunFrames(1);
        Menu.no();
        Assert.False(Shown("quit") || AdsManager.Instance.nativeAd);
        // On tractorSelection, Escape does not open quit; yes sets Engine.quit.
        Menu.Play();
        Engine.PressKey(KeyCode.Escape);
        Engine.RunFrames(1);
        Assert.False(Shown("quit"));
        Menu.yes();
        Assert.True(Engine.quit);
    }

    [Fact]
    public void RemovedAdsAskForNoBannerInterstitialOrNativeAd()
    {
        Open(0);
        // With adsShow "false" read at start, picking a level, going back through the panels and
        // opening the quit dialog ask for no ad, yet quit still opens.
        PlayerPrefs.SetString("adsShow", "false");
        AdsManager.Instance.calls.Clear();
        Engine.LoadScene(0);
        Engine.RunFrames(1);
        Menu.Level3();
        Menu.cancelbtn();
        Menu.BackTS();
        Menu.BackCars();
        Engine.PressKey(KeyCode.Escape);
        Engine.RunFrames(1);
        Assert.True(Shown("quit"));
        Assert.Empty(AdsManager.Instance.calls);
    }

    [Fact]
    public void SoundStateSurvivesIntoTheNextMenu()
    {
        Open(0);
        // SoundOn pauses the listener and sets volume 0; the state survives a reload as s2, and
        // SoundOff undoes both and shows s1.
        Menu.SoundOn();
        Assert.True(AudioListener.pause);
        Assert.Equal(0, AudioListener.volume);
        Engine.LoadScene(0);
        Engine.RunFrames(1);
        Assert.True(Shown("s2"));
        Assert.False(Shown("s1"));
        Menu.SoundOff();
        Assert.False(AudioListener.pause);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Shown("s1"));
        Assert.False(Shown("s2"));
    }

    [Fact]
    public void PausingScriptsPauseAudioWhileEnabled()
    {
        // PausePanel and SettingsBtn pause audio, and settings also sets musicONOFF.isSound;
        // Resume and restart clear them.
        Open(1);
        var play = Script<GamePlayTractor>();
        play.PausePanel();
        Assert.True(AudioListener.pause);
        play.Resume();
        Assert.False(AudioListener.pause);
        play.SettingsBtn();
        Assert.True(AudioListener.pause && musicONOFF.isSound);
        play.restart();
        Engine.RunFrames(1);
        Assert.False(AudioListener.pause || musicONOFF.isSound);
    }

    [Fact]
    public void LinksOpenStorePagesAndShare()
    {
        Open(0);
        var printed = new StringWriter();
        var console = Console.Out;
        // Output is captured so the printed "open" lines can be checked, and finally restores the
        // console even if a call throws.
        Console.SetOut(printed);
        try
        {
            Menu.moreLinkGo();
            Menu.rate_us();
        }
        finally
        {
            Console.SetOut(console);
        }
        // moreLinkGo opens the developer's store page and rate_us the game's own page, each
        // printed as an "open" line.
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Sample+Developer", printed.ToString());
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.tractorsim", printed.ToString());
        // shareGamelink records the game's title followed by its store link as the last share.
        Menu.shareGamelink();
        Assert.Equal("Tractor Farming Simulator Game https://play.google.com/store/apps/details?id=com.example.tractorsim", SocialNetworks.lastShare);
    }
}
