/*
 * Drives the gameplay scene, built at a chosen level by Game.Open, by calling GamePlayTractor and
 * the other scripts directly, driving the vehicle into tagged pieces and advancing the engine
 * clock. It then checks which named objects are active, the saved "levels",
 * LevelCompleteTractor.n, Time.timeScale and audio. Open resets the engine, PlayerPrefs, the ad
 * and billing records and the static counters first, so each test starts from nothing saved. A
 * test that calls Open twice gets the same full reset before its second scene. Parallel runs are
 * turned off for the assembly, because all tests share this static state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using static Game;

public class GameplayTests
{
    /// <summary>
    /// Evaluated on every use, so after a restart or reload it finds the GamePlayTractor of the
    /// scene that is loaded now.
    /// </summary>
    static GamePlayTractor Play => Script<GamePlayTractor>();

    [Fact]
    public void LevelStartShowsItsGroupHintImplementPanelAndMarker()
    {
        // Level 3 shows group Lev_2, tag level_2tag and panel Level3, with the loose seedDrill
        // beside the bare tractor; wholeTractor2 stays hidden.
        Open(1, 3);
        Assert.True(Shown("Lev_2") && Shown("attachSeed") && Shown("seedDrill") && Shown("tractor"));
        Assert.False(Shown("Lev_1") || Shown("Lev_3") || Shown("wholeTractor2"));
        Assert.True(Obj("GreenCube1").GetComponent<MeshRenderer>().enabled);
        Assert.True(Shown("Level3") && Shown("level_2tag"));
        Assert.False(Shown("Level1") || Shown("level_1tag"));
        // 5.1 s is just past the five seconds after which hints hide, as the pause test below
        // shows.
        Engine.RunSeconds(5.1f);
        Assert.False(Shown("attachSeed"));
    }

    [Fact]
    public void EvenLevelsStartWithTheAssembledTractorAtRefPoint()
    {
        // Level 4 instead starts with wholeTractor2 already assembled, placed exactly on refPoint
        // and seen through rccMainCamera; GreenCube2's renderer is off, unlike GreenCube1's at
        // level 3.
        Open(1, 4);
        Assert.True(Shown("wholeTractor2") && Shown("rccMainCamera") && Shown("sowSeed"));
        Assert.False(Shown("tractor") || Shown("back_camera") || Shown("seedDrill"));
        Assert.Equal(Obj("refPoint").transform.position, Obj("wholeTractor2").transform.position);
        Assert.False(Obj("GreenCube2").GetComponent<MeshRenderer>().enabled);
        // Level 15 uses group Lev_10 with the sellCrop hint and offers no nextBtn, while Level10
        // stays hidden.
        Open(1, 15);
        Assert.True(Shown("Lev_10") && Shown("sellCrop"));
        Assert.False(Shown("nextBtn") || Shown("tractor") || Shown("Level10"));
    }

    [Fact]
    public void EveryLevelHasOneVehicleThatDrivesToItsEnd()
    {
        // For each of the 15 levels, exactly one active object carries TractorAttach, and one
        // drive into "stop" brings up levelComp; the message names the level that fails.
        for (int level = 1; level <= 15; level++)
        {
            Open(1, level);
            // activeInHierarchy, not activeSelf, so a vehicle under an inactive group is not
            // counted.
            Assert.Single(Engine.objects, o => o.activeInHierarchy && o.GetComponent<TractorAttach>() != null);
            Drive("stop");
            Assert.True(Shown("levelComp"), "level " + level);
        }
    }

    [Fact]
    public void HintsHideAfterFiveSecondsOfUnpausedTime()
    {
        // Six paused seconds plus 4.8 running ones leave the hint up; 0.3 more make 5.1 unpaused
        // seconds and hide it, so paused time does not count toward the five.
        Open(1, 1);
        Play.PausePanel();
        Engine.RunSeconds(6);
        Assert.True(Shown("AttachCult"));
        Play.Resume();
        Engine.RunSeconds(4.8f);
        Assert.True(Shown("AttachCult"));
        Engine.RunSeconds(0.3f);
        Assert.False(Shown("AttachCult"));
    }

    [Fact]
    public void PauseResumeSettingsRestartAndMenuButtons()
    {
        Open(1, 2);
        // Escape is read during the next frame, then opens Pause and sets timeScale to 0; Resume
        // hides it and sets 1 again.
        Engine.PressKey(KeyCode.Escape);
        Engine.RunFrames(1);
        Assert.True(Shown("Pause"));
        Assert.Equal(0, Time.timeScale);
        Play.Resume();
        Assert.False(Shown("Pause"));
        Assert.Equal(1, Time.timeScale);
        Play.PausePanel();
        // The pause panel hides the in-play buttons comp, f, m and sound; Resume brings back comp,
        // f and sound.
        Assert.False(Shown("comp") || Shown("f") || Shown("m") || Shown("sound"));
        Play.Resume();
        Assert.True(Shown("comp") && Shown("f") && Shown("sound"));
        // Settings opens controlSel, stops time and sets the listener volume to 0.
        Play.SettingsBtn();
        Assert.True(Shown("controlSel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        // Starting from a nonzero count, restart must zero it, reload scene 1 within two frames,
        // close controlSel and set timeScale back to 1.
        LevelCompleteTractor.n = 20;
        Play.restart();
        Engine.RunFrames(2);
        Assert.Equal(0, LevelCompleteTractor.n);
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Shown("controlSel"));
        Assert.Equal(1, Time.timeScale);
        LevelCompleteTractor.n = 55;
        // Main_Menu asks the ads manager for an interstitial and, a frame later, shows scene 0
        // with the count zeroed and the Menu panel up.
        Play.Main_Menu();
        Assert.Contains("ShowInterstitial", AdsManager.Instance.calls);
        Engine.RunFrames(1);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(0, LevelCompleteTractor.n);
        Assert.True(Shown("Menu"));
    }

    [Fact]
    public void NextSavesProgressAndOpensTheLevelList()
    {
        // From level 4 with 2 saved, Next raises both levelNo and the saved "levels" to 5, zeroes
        // the count and returns to scene 0 opened on Levels instead of Menu.
        Open(1, 4);
        PlayerPrefs.SetInt("levels", 2);
        LevelCompleteTractor.n = 30;
        Play.Next();
        Engine.RunFrames(2);
        Assert.Equal(5, MainMenu.levelNo);
        Assert.Equal(5, PlayerPrefs.GetInt("levels"));
        Assert.Equal(0, LevelCompleteTractor.n);
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Shown("Levels"));
        Assert.False(Shown("Menu"));
        // At level 15, Next keeps both levelNo and "levels" at 15, so no level 16 is asked for,
        // and it still returns to scene 0.
        Open(1, 15);
        PlayerPrefs.SetInt("levels", 15);
        Play.Next();
        Engine.RunFrames(2);
        Assert.Equal(15, MainMenu.levelNo);
        Assert.Equal(15, PlayerPrefs.GetInt("levels"));
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void HintsAndQuestsFollowTheCountAndTheLevelCompletesAt55()
    {
        // Each drive into "comp" adds one to LevelCompleteTractor.n, so the totals run 7, 15, 22,
        // 30, 37, 45, 52, 55: hints h1 to h4 show at 7, 22, 37 and 52, and quests q1 to q4 at 15,
        // 30, 45 and 55, each replacing the object before it.
        Open(1, 2);
        Drive("comp", 7);
        Assert.True(Shown("h1"));
        Drive("comp", 8);
        Assert.True(Shown("q1"));
        Assert.False(Shown("h1"));
        Drive("comp", 7);
        Assert.True(Shown("h2"));
        Drive("comp", 8);
        Assert.True(Shown("q2"));
        Assert.False(Shown("q1") || Shown("h2"));
        Drive("comp", 7);
        Assert.True(Shown("h3"));
        Drive("comp", 8);
        Assert.True(Shown("q3"));
        Assert.False(Shown("h3"));
        Drive("comp", 7);
        Assert.True(Shown("h4"));
        Assert.False(Shown("l"));
        Drive("comp", 3);
        // At 55 the level completes: q4 and l show, Fountain_Move.q4bol is set, time stops and
        // "levels" becomes 3, one past level 2.
        Assert.Equal(55, LevelCompleteTractor.n);
        Assert.True(Shown("q4") && Shown("l") && Fountain_Move.q4bol);
        Assert.False(Shown("q2") || Shown("q3") || Shown("h4") || Shown("Comp"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(3, PlayerPrefs.GetInt("levels"));
        // q1, switched back on by hand, is turned off again within a frame, since the count is
        // past its range.
        Obj("q1").SetActive(true);
        Engine.RunFrames(1);
        Assert.False(Shown("q1"));
    }

    [Fact]
    public void AttachingSwapsTheLooseImplementAndCameraAndTheAttachedTractorDrivesOn()
    {
        // Driving into "AC" replaces the loose Cultivator and the bare tractor with wholeTractor1
        // and swaps back_camera for rccMainCamera; the attached vehicle still reaches "stop".
        Open(1, 1);
        Drive("AC");
        Assert.True(Shown("wholeTractor1") && Shown("rccMainCamera"));
        Assert.False(Shown("Cultivator") || Shown("tractor") || Shown("back_camera"));
        Drive("stop");
        Assert.True(Shown("levelComp"));
    }

    [Fact]
    public void EachAttachTriggerSwapsItsOwnPair()
    {
        // Each tuple holds a trigger tag, the attached object that must then show and the loose
        // object that must hide.
        foreach (var (tag, attached, loose) in new[] { ("AD", "wholeTractor2", "seedDrill"), ("AS", "wholeTractor4", "sprayTank"), ("AT", "wholeTractor3", "waterTank"), ("ATR", "Trolley1", "Trolley2"), ("LEV8", "TracTrolley8", "trolley") })
        {
            // Level 11 is reopened for each pair so earlier swaps don't carry over, and the loose
            // piece is switched on first so that its hiding can be seen.
            Open(1, 11);
            Obj(loose).SetActive(true);
            Drive(tag);
            Assert.True(Shown(attached));
            Assert.False(Shown(loose) || Shown("tractor") || Shown("wholeTractor1"));
        }
    }

    [Fact]
    public void CultivatingMarksTheFieldWhileTheTractorIsInside()
    {
        Open(1, 1);
        var tractor = Obj("tractor");
        // land.c grows by one each frame while the tractor is inside after "Cul": ten frames add
        // exactly ten.
        var land = tractor.GetComponent<LandCultivateByIn>();
        Drive("Cul");
        Assert.True(Shown("Cultivate") && Shown("Cube1") && GasButton.Swap);
        Assert.False(Shown("Cube2") || Shown("Arrow"));
        int marks = land.c;
        Engine.RunFrames(10);
        Assert.Equal(marks + 10, land.c);
        // CulivateLand and UnCulivateLand switch between levelCompCube, hideCultivate and
        // Cultivator1 on one side and Cultivate and Cultivator2 on the other.
        tractor.GetComponent<Field>().CulivateLand();
        Assert.True(Shown("levelCompCube") && Shown("hideCultivate") && Shown("Cultivator1"));
        Assert.False(Shown("Cultivate") || Shown("Cultivator2"));
        tractor.GetComponent<Field>().UnCulivateLand();
        Assert.True(Shown("Cultivate") && Shown("Cultivator2"));
        Assert.False(Shown("levelCompCube") || Shown("Cultivator1"));
        // Leaving through "Uncul" brings back Arrow, clears GasButton.Swap, hides CultivateButton
        // and stops land.c from growing; the gas button then sets Swap on press and clears it on
        // release.
        Drive("Uncul");
        Assert.True(Shown("Arrow"));
        Assert.False(GasButton.Swap || Shown("CultivateButton"));
        marks = land.c;
        Engine.RunFrames(5);
        Assert.Equal(marks, land.c);
        tractor.GetComponent<GasButton>().PointerDown();
        Assert.True(GasButton.Swap);
        tractor.GetComponent<GasButton>().PointerUp();
        Assert.False(GasButton.Swap);
        // "Unc" shows Cube2 and Cultivator2 and hides Cube1; "g" hides cube, and "stop" completes
        // the level with time stopped.
        Drive("Unc");
        Assert.True(Shown("Cube2") && Shown("Cultivator2"));
        Assert.False(Shown("Cultivate") || Shown("Cube1"));
        Drive("g");
        Assert.False(Shown("cube"));
        Drive("stop");
        Assert.True(Shown("levelComp"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void SowingHidesOneCubePerPieceFromTheFirstAndCompletesPast80()
    {
        // Each drive into "Comp" hides the next LevelCube, starting with LevelCube1; after 80
        // drives Levelcomplete is still hidden, and the 81st hides LevelCube81 and completes the
        // level.
        Open(1, 4);
        Drive("Comp");
        Assert.False(Shown("LevelCube1"));
        Assert.True(Shown("LevelCube2"));
        Drive("Comp", 79);
        Assert.False(Shown("Levelcomplete"));
        Drive("Comp");
        Assert.False(Shown("LevelCube81"));
        Assert.True(Shown("Levelcomplete"));
    }

    [Fact]
    public void WateringFillsTheGaugeWhileOnTheFieldAgainAfterLeaving()
    {
        // Watering adds about 0.0005 per frame, as run here, to the fiiler image's fillAmount
        // while on the field: 100 frames give 0.05, and ten more frames after coming back add
        // 0.005.
        Open(1, 5);
        var tractor = Obj("tractor");
        var gauge = Obj("fiiler").GetComponent<Image>();
        Drive("Cul");
        Assert.True(Shown("CultivateButton") && gauge.enabled);
        tractor.GetComponent<Spray>().Watering();
        tractor.GetComponent<galvazo>().Watering();
        Engine.RunFrames(100);
        Assert.True(Shown("foutain"));
        Assert.InRange(gauge.fillAmount, 0.049f, 0.051f);
        // Off the field the fill holds still, and foutain, CultivateButton and the gauge are
        // hidden.
        Drive("Uncul");
        float filled = gauge.fillAmount;
        Engine.RunFrames(10);
        Assert.Equal(filled, gauge.fillAmount);
        Assert.False(Shown("foutain") || Shown("CultivateButton") || gauge.enabled);
        Drive("Cul");
        // Only galvazo's Watering is called again, and the gauge goes on from the held value
        // rather than from zero.
        tractor.GetComponent<galvazo>().Watering();
        Engine.RunFrames(10);
        Assert.InRange(gauge.fillAmount, filled + 0.0049f, filled + 0.0051f);
    }

    [Fact]
    public void TerrainColourMovesLayerOneIntoLayerTwo()
    {
        Open(1);
        var changer = Script<TerrainTextureChanger>();
        changer.TerrainColour();
        // GetAlphamaps returns a [2,2,3] array of layer weights for the 2×2 corner samples; Cast
        // flattens it sample by sample, three weights each, and layer 1 ends at 0 at every sample.
        var after = changer.terrain.terrainData.GetAlphamaps(0, 0, 2, 2);
        Assert.Equal(new[] { 0.2f, 0f, 0.5f, 0.1f, 0f, 0.7f, 0f, 0f, 1f, 0.5f, 0f, 0.5f }, after.Cast<float>());
    }

    [Fact]
    public void HarvestShowsProgressAndCompletesAt100()
    {
        // Level 10 counts drives into "HR": after 21, pic shows but not pic2; after 99, pic4 shows
        // but not pic5 or com; the 100th shows pic5 and com and stops time.
        Open(1, 10);
        Drive("HR", 21);
        Assert.True(Shown("pic"));
        Assert.False(Shown("pic2"));
        Drive("HR", 78);
        Assert.True(Shown("pic4"));
        Assert.False(Shown("pic5") || Shown("com"));
        Drive("HR", 1);
        Assert.True(Shown("pic5") && Shown("com"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ReplayedHarvestStartsFromZero()
    {
        // After a full harvest of 100 drives, restart must clear com and pic and let time run
        // again within three frames, so progress starts over from zero.
        Open(1, 10);
        Drive("HR", 100);
        Play.restart();
        Engine.RunFrames(3);
        Assert.False(Shown("com") || Shown("pic"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LoadingMovesTheWheatIntoTheTrolleyAndCompletes()
    {
        Open(1, 11);
        // "Load3" starts a timed sequence: wheetOntroly appears between 1.45 and 1.55 s,
        // wheetintroly2 by 2.55 s, and wheetintroly3 with complete by 4.05 s, which also stops
        // time.
        Drive("Load3");
        Engine.RunSeconds(1.45f);
        Assert.False(Shown("wheetOntroly"));
        Engine.RunSeconds(0.1f);
        Assert.True(Shown("wheetOntroly"));
        Assert.False(Shown("wheetinfield1") || Shown("wheetintroly2"));
        Engine.RunSeconds(1);
        Assert.True(Shown("wheetintroly2"));
        Assert.False(Shown("wheetinfield2") || Shown("complete"));
        Engine.RunSeconds(1.5f);
        Assert.True(Shown("wheetintroly3") && Shown("complete"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void LevelTimerRunsOutAndOffersAVideo()
    {
        // Level 1 allows 180 seconds, shown as whole seconds: 30.2 s in, the text reads 150 and f6
        // shows without f7 or f8.
        Open(1, 1);
        var time = Obj("levelTime").GetComponent<Text>();
        var timer = Script<TimerTest>();
        Assert.Equal("180", time.text);
        Engine.RunSeconds(30.2f);
        Assert.Equal("150", time.text);
        Assert.True(Shown("f6"));
        Assert.False(Shown("f7") || Shown("f8"));
        // 180.2 s in all runs the clock out: time stops and rewardedPanel opens.
        Engine.RunSeconds(150);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("rewardedPanel"));
        // With no video result set, watchVideo only shows novideoText; a Finished video restarts
        // time, hides the panel, shows f8 and sets the clock back to 180.
        timer.watchVideo();
        Assert.True(Shown("novideoText"));
        Advertisement.testVideo = ShowResult.Finished;
        timer.watchVideo();
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("f8"));
        Assert.False(Shown("rewardedPanel"));
        Assert.Equal("180", time.text);
        // When the clock runs out again, a Skipped video leaves the panel open; crossBtn then
        // shows LevelFailPanel with time still stopped.
        Engine.RunSeconds(180);
        Advertisement.testVideo = ShowResult.Skipped;
        timer.watchVideo();
        Assert.True(Shown("rewardedPanel"));
        timer.crossBtn();
        Assert.True(Shown("LevelFailPanel"));
        Assert.False(Shown("rewardedPanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void LaterLevelsGet120SecondsWithOneFuelImageAtATime()
    {
        Open(1, 6);
        var time = Obj("levelTime").GetComponent<Text>();
        Assert.Equal("120", time.text);
        // After each whole second, at most one of f1 to f8 shows, and only after the 41st second
        // does the text read 79 with f7 up: 120 − 41 = 79.
        for (int second = 0; second < 119; second++)
        {
            Engine.RunSeconds(1);
            Assert.True(new[] { "f1", "f2", "f3", "f4", "f5", "f6", "f7", "f8" }.Count(Shown) <= 1, "at " + time.text);
            Assert.Equal(second == 40, time.text == "79" && Shown("f7"));
        }
        // The 120th second runs the clock out.
        Engine.RunSeconds(1);
        Assert.True(Shown("rewardedPanel"));
    }

    [Fact]
    public void CountdownFailsTheLevelAtZero()
    {
        // startTimer(3) fails the level between 2.9 and 3.1 s and stops time; timeLeft afterwards
        // reads 70.
        Open(2);
        var countdown = Script<countdown>();
        countdown.startTimer(3);
        Engine.RunSeconds(2.9f);
        Assert.False(countdown.LevelFailed.activeSelf);
        Engine.RunSeconds(0.2f);
        Assert.True(countdown.LevelFailed.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(70, countdown.timeLeft);
    }

    [Fact]
    public void TimerClassDrawsMinutesAndSecondsUntilGameOver()
    {
        // timerClass draws its remaining time as mm:ss labels recorded in GUI.labels: 00:59 at the
        // start, 00:01 after 58.9 s, and 00:00 with isGameOver set once 60.1 s have passed.
        Open(2);
        var timer = Script<timerClass>();
        Assert.Contains("00:59", GUI.labels);
        Engine.RunSeconds(58.9f);
        Assert.Contains("00:01", GUI.labels);
        Assert.False(timer.isGameOver);
        Engine.RunSeconds(1.2f);
        Assert.True(timer.isGameOver);
        Assert.Contains("00:00", GUI.labels);
    }

    [Fact]
    public void CamerasCycleAndFollowersTurnToTheirTargets()
    {
        Open(1, 1);
        var cameras = Script<CameraChange>();
        // Each CamChangeLeft moves to the next view, in the order LeftCamera, RightCamera,
        // TopCamera, then back to rccMainCamera, with exactly one of the four shown at a time.
        foreach (var view in new[] { "LeftCamera", "RightCamera", "TopCamera", "rccMainCamera" })
        {
            cameras.CamChangeLeft();
            Assert.Equal(new[] { view }, new[] { "LeftCamera", "RightCamera", "TopCamera", "rccMainCamera" }.Where(Shown));
        }
        // Arrow's forward vector is (0.7071, 0, 0.7071): level, and turned 45° between +x and +z.
        var facing = Obj("Arrow").transform.rotation * Vector3.forward;
        Assert.Equal(0.7071f, facing.x, 3);
        Assert.Equal(0f, facing.y, 3);
        Assert.Equal(0.7071f, facing.z, 3);
        // In scene 2, the frame after the bus moves, the camera has the bus's x and y while its z
        // is −10.
        Open(2);
        Obj("bus").transform.position = new Vector3(3, 4, 5);
        Engine.RunFrames(1);
        Assert.Equal(new Vector3(3, 4, -10), Obj("camera").transform.position);
    }
}
