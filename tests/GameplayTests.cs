using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using static Game;

public class GameplayTests
{
    static GamePlayTractor Play => Script<GamePlayTractor>();

    [Fact]
    public void LevelStartShowsItsGroupHintImplementPanelAndMarker()
    {
        Open(1, 3);
        Assert.True(Shown("Lev_2") && Shown("attachSeed") && Shown("seedDrill") && Shown("tractor"));
        Assert.False(Shown("Lev_1") || Shown("Lev_3") || Shown("wholeTractor2"));
        Assert.True(Obj("GreenCube1").GetComponent<MeshRenderer>().enabled);
        Assert.True(Shown("Level3") && Shown("level_2tag"));
        Assert.False(Shown("Level1") || Shown("level_1tag"));
        Engine.RunSeconds(5.1f);
        Assert.False(Shown("attachSeed"));
    }

    [Fact]
    public void EvenLevelsStartWithTheAssembledTractorAtRefPoint()
    {
        Open(1, 4);
        Assert.True(Shown("wholeTractor2") && Shown("rccMainCamera") && Shown("sowSeed"));
        Assert.False(Shown("tractor") || Shown("back_camera") || Shown("seedDrill"));
        Assert.Equal(Obj("refPoint").transform.position, Obj("wholeTractor2").transform.position);
        Assert.False(Obj("GreenCube2").GetComponent<MeshRenderer>().enabled);
        Open(1, 15);
        Assert.True(Shown("Lev_10") && Shown("sellCrop"));
        Assert.False(Shown("nextBtn") || Shown("tractor") || Shown("Level10"));
    }

    [Fact]
    public void HintsHideAfterFiveSecondsOfUnpausedTime()
    {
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
        Engine.PressKey(KeyCode.Escape);
        Engine.RunFrames(1);
        Assert.True(Shown("Pause"));
        Assert.Equal(0, Time.timeScale);
        Play.Resume();
        Assert.False(Shown("Pause"));
        Assert.Equal(1, Time.timeScale);
        Play.PausePanel();
        Assert.False(Shown("comp") || Shown("f") || Shown("m") || Shown("sound"));
        Play.Resume();
        Assert.True(Shown("comp") && Shown("f") && Shown("sound"));
        Play.SettingsBtn();
        Assert.True(Shown("controlSel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        LevelCompleteTractor.n = 20;
        Play.restart();
        Engine.RunFrames(2);
        Assert.Equal(0, LevelCompleteTractor.n);
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Shown("controlSel"));
        Assert.Equal(1, Time.timeScale);
        LevelCompleteTractor.n = 55;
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
        Open(1, 1);
        var tractor = Obj("tractor");
        Drive(tractor, "comp", 7);
        Assert.True(Shown("h1"));
        Drive(tractor, "comp", 8);
        Assert.True(Shown("q1"));
        Assert.False(Shown("h1"));
        Drive(tractor, "comp", 7);
        Assert.True(Shown("h2"));
        Drive(tractor, "comp", 8);
        Assert.True(Shown("q2"));
        Assert.False(Shown("q1") || Shown("h2"));
        Drive(tractor, "comp", 7);
        Assert.True(Shown("h3"));
        Drive(tractor, "comp", 8);
        Assert.True(Shown("q3"));
        Assert.False(Shown("h3"));
        Drive(tractor, "comp", 7);
        Assert.True(Shown("h4"));
        Assert.False(Shown("l"));
        Drive(tractor, "comp", 3);
        Assert.Equal(55, LevelCompleteTractor.n);
        Assert.True(Shown("q4") && Shown("l") && Fountain_Move.q4bol);
        Assert.False(Shown("q2") || Shown("q3") || Shown("h4") || Shown("Comp"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(2, PlayerPrefs.GetInt("levels"));
        Obj("q1").SetActive(true);
        Engine.RunFrames(1);
        Assert.False(Shown("q1"));
    }

    [Fact]
    public void AttachingSwapsTheLooseImplementAndCamera()
    {
        Open(1, 1);
        Drive(Obj("tractor"), "AC");
        Assert.True(Shown("Plough1") && Shown("rccMainCamera") && Shown("tractor"));
        Assert.False(Shown("Cultivator") || Shown("Tractor") || Shown("back_camera"));
    }

    [Fact]
    public void EachAttachTriggerSwapsItsOwnPair()
    {
        foreach (var (tag, attached, loose) in new[] { ("AD", "Drill1", "seedDrill"), ("AS", "Sprayer1", "sprayTank"), ("AT", "Tanker1", "waterTank"), ("ATR", "Trolley1", "Trolley2"), ("LEV8", "TracTrolley8", "trolley") })
        {
            Open(1, 11);
            Obj(loose).SetActive(true);
            Drive(Obj("tractor"), tag);
            Assert.True(Shown(attached));
            Assert.False(Shown(loose) || Shown("Plough1"));
        }
    }

    [Fact]
    public void CultivatingMarksTheFieldWhileTheTractorIsInside()
    {
        Open(1, 1);
        var tractor = Obj("tractor");
        var land = tractor.GetComponent<LandCultivateByIn>();
        Drive(tractor, "Cul");
        Assert.True(Shown("Cultivate") && Shown("Cube1") && GasButton.Swap);
        Assert.False(Shown("Cube2") || Shown("Arrow"));
        int marks = land.c;
        Engine.RunFrames(10);
        Assert.Equal(marks + 10, land.c);
        tractor.GetComponent<Field>().CulivateLand();
        Assert.True(Shown("levelCompCube") && Shown("hideCultivate") && Shown("Cultivator1"));
        Assert.False(Shown("Cultivate") || Shown("Cultivator2"));
        tractor.GetComponent<Field>().UnCulivateLand();
        Assert.True(Shown("Cultivate") && Shown("Cultivator2"));
        Assert.False(Shown("levelCompCube") || Shown("Cultivator1"));
        Drive(tractor, "Uncul");
        Assert.True(Shown("Arrow"));
        Assert.False(GasButton.Swap || Shown("CultivateButton"));
        marks = land.c;
        Engine.RunFrames(5);
        Assert.Equal(marks, land.c);
        tractor.GetComponent<GasButton>().PointerDown();
        Assert.True(GasButton.Swap);
        tractor.GetComponent<GasButton>().PointerUp();
        Assert.False(GasButton.Swap);
        Drive(tractor, "Unc");
        Assert.True(Shown("Cube2") && Shown("Cultivator2"));
        Assert.False(Shown("Cultivate") || Shown("Cube1"));
        Drive(tractor, "g");
        Assert.False(Shown("cube"));
        Drive(tractor, "stop");
        Assert.True(Shown("levelComp"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void SowingHidesOneCubePerPieceFromTheFirstAndCompletesPast80()
    {
        Open(1, 3);
        var tractor = Obj("tractor");
        Drive(tractor, "Comp", 1);
        Assert.False(Shown("LevelCube0"));
        Assert.True(Shown("LevelCube1"));
        Drive(tractor, "Comp", 79);
        Assert.False(Shown("Levelcomplete"));
        Drive(tractor, "Comp", 1);
        Assert.False(Shown("LevelCube80"));
        Assert.True(Shown("Levelcomplete"));
    }

    [Fact]
    public void WateringFillsTheGaugeWhileOnTheFieldAgainAfterLeaving()
    {
        Open(1, 5);
        var tractor = Obj("tractor");
        var gauge = Obj("fiiler").GetComponent<Image>();
        Drive(tractor, "Cul");
        Assert.True(Shown("CultivateButton") && gauge.enabled);
        tractor.GetComponent<Spray>().Watering();
        tractor.GetComponent<galvazo>().Watering();
        Engine.RunFrames(100);
        Assert.True(Shown("foutain"));
        Assert.InRange(gauge.fillAmount, 0.049f, 0.051f);
        Drive(tractor, "Uncul");
        float filled = gauge.fillAmount;
        Engine.RunFrames(10);
        Assert.Equal(filled, gauge.fillAmount);
        Assert.False(Shown("foutain") || Shown("CultivateButton") || gauge.enabled);
        Drive(tractor, "Cul");
        tractor.GetComponent<galvazo>().Watering();
        Engine.RunFrames(10);
        Assert.InRange(gauge.fillAmount, filled + 0.0049f, filled + 0.0051f);
    }

    [Fact]
    public void TerrainColourMovesLayerOneIntoLayerTwo()
    {
        Fresh();
        var data = new TerrainData { alphamapResolution = 2, alphamapLayers = 3 };
        var map = new float[2, 2, 3];
        map[0, 1, 0] = 0.1f;
        map[0, 1, 1] = 0.7f;
        map[0, 1, 2] = 0.2f;
        map[1, 0, 1] = 0.3f;
        map[1, 0, 2] = 0.6f;
        data.SetAlphamaps(0, 0, map);
        var changer = new GameObject("terrain").AddComponent<TerrainTextureChanger>();
        changer.terrain = changer.gameObject.AddComponent<Terrain>();
        changer.terrain.terrainData = data;
        changer.TerrainColour();
        var after = data.GetAlphamaps(0, 0, 2, 2);
        Assert.Equal(new[] { 0.1f, 0f, 0.7f, 0f, 0f, 0.6f }, new[] { after[0, 1, 0], after[0, 1, 1], after[0, 1, 2], after[1, 0, 0], after[1, 0, 1], after[1, 0, 2] });
    }

    [Fact]
    public void HarvestShowsProgressAndCompletesAt100()
    {
        Open(1, 10);
        var harvester = Obj("wholeTractor5");
        Drive(harvester, "HR", 21);
        Assert.True(Shown("pic"));
        Assert.False(Shown("pic2"));
        Drive(harvester, "HR", 78);
        Assert.True(Shown("pic4"));
        Assert.False(Shown("pic5") || Shown("com"));
        Drive(harvester, "HR", 1);
        Assert.True(Shown("pic5") && Shown("com"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ReplayedHarvestStartsFromZero()
    {
        Open(1, 10);
        Drive(Obj("wholeTractor5"), "HR", 100);
        Play.restart();
        Engine.RunFrames(3);
        Assert.False(Shown("com") || Shown("pic"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LoadingMovesTheWheatIntoTheTrolleyAndCompletes()
    {
        Open(1, 11);
        Drive(Obj("tractor"), "Load3");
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
        Open(1, 1);
        var time = Obj("levelTime").GetComponent<Text>();
        var timer = Script<TimerTest>();
        Assert.Equal("180", time.text);
        Engine.RunSeconds(30.2f);
        Assert.Equal("150", time.text);
        Assert.True(Shown("f6"));
        Assert.False(Shown("f7") || Shown("f8"));
        Engine.RunSeconds(150);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("rewardedPanel"));
        timer.watchVideo();
        Assert.True(Shown("novideoText"));
        Advertisement.testVideo = ShowResult.Finished;
        timer.watchVideo();
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("f8"));
        Assert.False(Shown("rewardedPanel"));
        Assert.Equal("180", time.text);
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
        for (int second = 0; second < 119; second++)
        {
            Engine.RunSeconds(1);
            Assert.True(new[] { "f1", "f2", "f3", "f4", "f5", "f6", "f7", "f8" }.Count(Shown) <= 1, "at " + time.text);
            Assert.Equal(second == 40, time.text == "79" && Shown("f7"));
        }
        Engine.RunSeconds(1);
        Assert.True(Shown("rewardedPanel"));
    }

    [Fact]
    public void CountdownFailsTheLevelAtZero()
    {
        Fresh();
        var clock = new GameObject("clock");
        clock.AddComponent<Text>();
        var countdown = clock.AddComponent<countdown>();
        countdown.LevelFailed = new GameObject("failed");
        countdown.LevelFailed.SetActive(false);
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
        Fresh();
        var timer = new GameObject("timer").AddComponent<timerClass>();
        timer.timer = 125.5f;
        timer.guiskin = new GUISkin { customStyles = new GUIStyle[7] };
        Engine.RunFrames(1);
        Assert.Equal(new[] { "02:05" }, GUI.labels);
        Assert.NotNull(timer.GetComponent<AudioSource>());
        Engine.RunSeconds(125.6f);
        Assert.True(timer.isGameOver);
        Assert.Equal(new[] { "00:00" }, GUI.labels);
    }

    [Fact]
    public void CamerasCycleAndFollowersTurnToTheirTargets()
    {
        Open(1, 1);
        var cameras = Script<CameraChange>();
        foreach (var view in new[] { "LeftCamera", "RightCamera", "TopCamera", "rccMainCamera" })
        {
            cameras.CamChangeLeft();
            Assert.Equal(new[] { view }, new[] { "LeftCamera", "RightCamera", "TopCamera", "rccMainCamera" }.Where(Shown));
        }
        var follower = new GameObject("camera").AddComponent<CameraFollow2D>();
        follower.transform.position = new Vector3(0, 0, -10);
        follower.target = new GameObject("target").transform;
        follower.target.position = new Vector3(3, 4, 5);
        var arrow = new GameObject("arrow").AddComponent<ArrowMovement>();
        arrow.transform.position = new Vector3(0, 5, 0);
        arrow.CheckPoints = new[] { new GameObject("checkpoint").transform };
        arrow.CheckPoints[0].position = new Vector3(10, 0, 10);
        Engine.RunFrames(2);
        Assert.Equal(new Vector3(3, 4, -10), follower.transform.position);
        var facing = arrow.transform.rotation * Vector3.forward;
        Assert.Equal(0.7071f, facing.x, 3);
        Assert.Equal(0f, facing.y, 3);
        Assert.Equal(0.7071f, facing.z, 3);
    }
}
