/*
 * Sets up a tractor farming level and runs its in-level menus. Start reads the static
 * MainMenu.levelNo, turns on one of ten level groups, shows that level's task hint, and starts a
 * coroutine that hides every hint five seconds later. Odd levels up to 7 show a loose implement
 * with the green cube markers rendered, while even levels up to 8, and level 10, bring in a whole
 * tractor placed at refPoint. Update polls the static counter LevelCompleteTractor.n to reveal
 * stage objects as progress grows. The button handlers pause, resume, reload or advance, and clear
 * that counter before any scene load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GamePlayTractor : MonoBehaviour
{
    public GameObject controlSel, Pause, sound, tractor, back_camera, cube, reachText;
    /// <summary>
    /// C1 and C2 are hidden every frame once levelNo is above 8. nextBtn is hidden only on level
    /// 15, where Next returns to scene 0 without raising levelNo.
    /// </summary>
    public GameObject c, s, w, p, h, t, e, C1, C2, harvest, nextBtn;
    /// <summary>
    /// Update reveals q1 to q4 in turn as LevelCompleteTractor.n reaches 15, 30, 45 and 55.
    /// </summary>
    public GameObject Lev_1, q1, q2, q3, q4;
    /// <summary>
    /// h1 to h4 appear when n is 7, 22, 37 and 52, and each is hidden again at the next q stage.
    /// </summary>
    public GameObject h1, h2, h3, h4;
    public GameObject m, comp, f;
    /// <summary>
    /// Several level numbers share one group. Levels 1–2 use Lev_1, 3–4 use Lev_2, 5–6 use Lev_3,
    /// 7–8 use Lev_4 and 9–10 use Lev_5. Levels 11 to 15 get Lev_6 to Lev_10, one each.
    /// </summary>
    public GameObject Lev_2, Lev_3, Lev_4, Lev_5, Lev_6, Lev_7, Lev_8, Lev_9, Lev_10;
    public GameObject envir;
    /// <summary>
    /// Each wholeTractor is copied to refPoint's position and rotation in one level: 1 in level 2,
    /// 2 in level 4, 3 in level 6, 4 in level 8 and 5 in level 10.
    /// </summary>
    public GameObject refPoint, wholeTractor1, wholeTractor2, wholeTractor3, wholeTractor4, wholeTractor5, rccMainCamera;
    /// <summary>
    /// hideTaskHints switches off all twelve task hint objects. Cultivator, seedDrill, waterTank
    /// and sprayTank are shown for the attach levels and hidden for the matching work levels.
    /// </summary>
    public GameObject GreenCube1, GreenCube2, AttachCult, cultivateFarm, attachSeed, sowSeed, attachWater, spreadWater, attachSprayer, sprayField, reachFarm, harvestCrop, loadHarvest, sellCrop, Cultivator, seedDrill, waterTank, sprayTank;
    void Start()
    {
        // Time.timeScale is global and keeps its value across scene loads, and the pause paths set
        // it to 0, so without this line a reloaded level would start frozen.
        Time.timeScale = 1;
        envir.SetActive(true);

        // Every branch turns on one Lev_ group and turns off the other nine. A levelNo outside 1
        // to 15 matches no branch, so the groups keep their scene state and no hint coroutine
        // starts.
        if (MainMenu.levelNo == 1)
        {
            Lev_1.SetActive(true);
            Lev_2.SetActive(false); Lev_3.SetActive(false); Lev_4.SetActive(false); Lev_5.SetActive(false); 
            Lev_6.SetActive(false); Lev_7.SetActive(false); Lev_8.SetActive(false); Lev_9.SetActive(false); Lev_10.SetActive(false);
            // Attach level: the hint and the loose cultivator are shown, and the green cube
            // renderers are turned on as visible markers.
            AttachCult.SetActive(true); Cultivator.SetActive(true);
            GreenCube1.GetComponent<MeshRenderer>().enabled = true;
            GreenCube2.GetComponent<MeshRenderer>().enabled = true;
            StartCoroutine(hideTaskHints());
        }
        else if (MainMenu.levelNo == 2)
        {
            Lev_1.SetActive(true); 
            Lev_2.SetActive(false);Lev_3.SetActive(false);Lev_4.SetActive(false);Lev_5.SetActive(false);
            Lev_6.SetActive(false); Lev_7.SetActive(false); Lev_8.SetActive(false); Lev_9.SetActive(false); Lev_10.SetActive(false);
            // Work level: the plain tractor and back_camera are switched off, and wholeTractor1 is
            // used with rccMainCamera, so the loose cultivator is hidden too.
            cultivateFarm.SetActive(true); tractor.SetActive(false); Cultivator.SetActive(false);
            // The position and rotation are copied before SetActive(true), so the tractor starts
            // at refPoint from its first active frame.
            back_camera.SetActive(false); rccMainCamera.SetActive(true); wholeTractor1.transform.position = refPoint.transform.position; wholeTractor1.transform.rotation = refPoint.transform.rotation; wholeTractor1.SetActive(true);
            // Only the renderers are turned off, so the cube objects stay active while invisible.
            GreenCube1.GetComponent<MeshRenderer>().enabled = false;
            GreenCube2.GetComponent<MeshRenderer>().enabled = false;
            StartCoroutine(hideTaskHints());
        }
        else if (MainMenu.levelNo == 3)
        {
            Lev_1.SetActive(false);Lev_2.SetActive(true);Lev_3.SetActive(false);Lev_4.SetActive(false);Lev_5.SetActive(false);
            Lev_6.SetActive(false); Lev_7.SetActive(false); Lev_8.SetActive(false); Lev_9.SetActive(false); Lev_10.SetActive(false);
            attachSeed.SetActive(true); seedDrill.SetActive(true);
            GreenCube1.GetComponent<MeshRenderer>().enabled = true;
            GreenCube2.GetComponent<MeshRenderer>().enabled = true;
            StartCoroutine(hideTaskHints());
        }
        else if (MainMenu.levelNo == 4)
        {
            Lev_1.SetActive(false); Lev_2.SetActive(true); Lev_3.SetActive(false);Lev_4.SetActive(false);Lev_5.SetActive(false);
            Lev_6.SetActive(false); Lev_7.SetActive(false); Lev_8.SetActive(false); Lev_9.SetActive(false); Lev_10.SetActive(false);
            sowSeed.SetActive(true); seedDrill.SetActive(false); tractor.SetActive(false); back_camera.SetActive(false);
            rccMainCamera.SetActive(true);
            wholeTractor2.transform.position = refPoint.transform.position; wholeTractor2.transform.rotation = refPoint.transform.rotation; wholeTractor2.SetActive(true);
            GreenCube1.GetComponent<MeshRenderer>().enabled = false;
            GreenCube2.GetComponent<MeshRenderer>().enabled = false;
            StartCoroutine(hideTaskHints());
        }
        else if (MainMenu.levelNo == 5)
        {
            Lev_1.SetActive(false);Lev_2.SetActive(false);Lev_3.SetActive(true);Lev_4.SetActive(false);Lev_5.SetActive(false);
            Lev_6.SetActive(false); Lev_7.SetActive(false); Lev_8.SetActive(false); Lev_9.SetActive(false); Lev_10.SetActive(false);
            attachWater.SetActive(true); waterTank.SetActive(true);
            // harvest is hidden here and in level 9.
            harvest.SetActive(false);
            GreenCube1.GetComponent<MeshRenderer>().enabled = true;
            GreenCube2.GetComponent<MeshRenderer>().enabled = true;
            StartCoroutine(hideTaskHints());
        }
        else if (MainMenu.levelNo == 6)
        {
            Lev_1.SetActive(false);Lev_2.SetActive(false);Lev_3.SetActive(true);Lev_4.SetActive(false);Lev_5.SetActive(false);
            Lev_6.SetActive(false); Lev_7.SetActive(false); Lev_8.SetActive(false); Lev_9.SetActive(false); Lev_10.SetActive(false);
            // cube is hidden in every level from 6 onward.
            cube.SetActive(false);
            spreadWater.SetActive(true); waterTank.SetActive(false);
            tractor.SetActive(false); back_camera.SetActive(false); rccMainCamera.SetActive(true);
            wholeTractor3.transform.position = refPoint.transform.position; wholeTractor3.transform.rotation = refPoint.transform.rotation; wholeTractor3.SetActive(true);
            GreenCube1.GetComponent<MeshRenderer>().enabled = false;
            GreenCube2.GetComponent<MeshRenderer>().enabled = false;
            StartCoroutine(hideTaskHints());
        }
        else if (MainMenu.levelNo == 7)
        {
            Lev_1.SetActive(false);Lev_2.SetActive(false);Lev_3.SetActive(false);Lev_4.SetActive(true);Lev_5.SetActive(false);
            Lev_6.SetActive(false); Lev_7.SetActive(false); Lev_8.SetActive(false); Lev_9.SetActive(false); Lev_10.SetActive(false);
            cube.SetActive(false);
            attachSprayer.SetActive(true); sprayTank.SetActive(true);
            GreenCube1.GetComponent<MeshRenderer>().enabled = true;
            GreenCube2.GetComponent<MeshRenderer>().enabled = true;
            StartCoroutine(hideTaskHints());
        }
        else if (MainMenu.levelNo == 8)
        {
            Lev_1.SetActive(false);Lev_2.SetActive(false);Lev_3.SetActive(false);Lev_4.SetActive(true);Lev_5.SetActive(false);
            Lev_6.SetActive(false); Lev_7.SetActive(false); Lev_8.SetActive(false); Lev_9.SetActive(false); Lev_10.SetActive(false);
            cube.SetActive(false);
            sprayField.SetActive(true); sprayTank.SetActive(false);
            // The coroutine only runs up to its first wait here, so starting it before the tractor
            // swap gives the same result as in the other branches.
            StartCoroutine(hideTaskHints());
            tractor.SetActive(false); back_camera.SetActive(false); rccMainCamera.SetActive(true);
            wholeTractor4.transform.position = refPoint.transform.position; wholeTractor4.transform.rotation = refPoint.transform.rotation; wholeTractor4.SetActive(true);
            GreenCube1.GetComponent<MeshRenderer>().enabled = false;
            GreenCube2.GetComponent<MeshRenderer>().enabled = false;
        }
        // Harvester Function
        else if (MainMenu.levelNo == 9)
        {
            Lev_1.SetActive(false);Lev_2.SetActive(false);Lev_3.SetActive(false);Lev_4.SetActive(false);Lev_5.SetActive(true);
            Lev_6.SetActive(false); Lev_7.SetActive(false); Lev_8.SetActive(false); Lev_9.SetActive(false); Lev_10.SetActive(false);
            // Level 9 shows reachFarm as its hint, and unlike level 10 it keeps the green cube
            // markers visible.
            cube.SetActive(false); tractor.SetActive(false); harvest.SetActive(false); back_camera.SetActive(false); reachFarm.SetActive(true);
            StartCoroutine(hideTaskHints());
            GreenCube1.GetComponent<MeshRenderer>().enabled = true;
            GreenCube2.GetComponent<MeshRenderer>().enabled = true;
        }
        else if (MainMenu.levelNo == 10)
        {
            Lev_1.SetActive(false);Lev_2.SetActive(false);Lev_3.SetActive(false);Lev_4.SetActive(false);Lev_5.SetActive(true);
            Lev_6.SetActive(false); Lev_7.SetActive(false); Lev_8.SetActive(false); Lev_9.SetActive(false); Lev_10.SetActive(false);
            cube.SetActive(false); tractor.SetActive(false); back_camera.SetActive(false);
            // Harvest stage: wholeTractor5 replaces the plain tractor at refPoint, and the green
            // cubes are hidden.
            harvestCrop.SetActive(true);
            StartCoroutine(hideTaskHints());
            wholeTractor5.transform.position = refPoint.transform.position; wholeTractor5.transform.rotation = refPoint.transform.rotation; wholeTractor5.SetActive(true);
            GreenCube1.GetComponent<MeshRenderer>().enabled = false;
            GreenCube2.GetComponent<MeshRenderer>().enabled = false;
        }
        // Load
        else if (MainMenu.levelNo == 11)
        {
            // Levels 11 to 15 only toggle a few objects plus a load or sell hint. They leave the
            // green cube renderers in whatever state the scene has.
            Lev_1.SetActive(false);Lev_2.SetActive(false);Lev_3.SetActive(false);Lev_4.SetActive(false);Lev_5.SetActive(false);
            Lev_6.SetActive(true);Lev_7.SetActive(false);Lev_8.SetActive(false);Lev_9.SetActive(false);Lev_10.SetActive(false);
            cube.SetActive(false);
            loadHarvest.SetActive(true);
            StartCoroutine(hideTaskHints());
        }
        // Sell
        else if (MainMenu.levelNo == 12)
        {
            Lev_1.SetActive(false);Lev_2.SetActive(false);Lev_3.SetActive(false);Lev_4.SetActive(false);Lev_5.SetActive(false);
            Lev_6.SetActive(false);Lev_7.SetActive(true);Lev_8.SetActive(false);Lev_9.SetActive(false);Lev_10.SetActive(false);
            cube.SetActive(false);
            tractor.SetActive(false); back_camera.SetActive(false);
            sellCrop.SetActive(true);
            StartCoroutine(hideTaskHints());
        }
        //load
        else if (MainMenu.levelNo == 13)
        {
            Lev_1.SetActive(false);Lev_2.SetActive(false);Lev_3.SetActive(false);Lev_4.SetActive(false);Lev_5.SetActive(false);
            Lev_6.SetActive(false);Lev_7.SetActive(false);Lev_8.SetActive(true);Lev_9.SetActive(false);Lev_10.SetActive(false);
            cube.SetActive(false);loadHarvest.SetActive(true);
            StartCoroutine(hideTaskHints());
        }
        //sell
        else if (MainMenu.levelNo == 14)
        {
            Lev_1.SetActive(false);Lev_2.SetActive(false);Lev_3.SetActive(false);Lev_4.SetActive(false);Lev_5.SetActive(false);
            Lev_6.SetActive(false);Lev_7.SetActive(false);Lev_8.SetActive(false);Lev_9.SetActive(true);Lev_10.SetActive(false);
            cube.SetActive(false); tractor.SetActive(false); back_camera.SetActive(false);
            StartCoroutine(hideTaskHints());
            sellCrop.SetActive(true); 
        }
        else if (MainMenu.levelNo == 15)
        {
            Lev_1.SetActive(false);Lev_2.SetActive(false);Lev_3.SetActive(false);Lev_4.SetActive(false);Lev_5.SetActive(false);
            Lev_6.SetActive(false);Lev_7.SetActive(false);Lev_8.SetActive(false);Lev_9.SetActive(false);Lev_10.SetActive(true);
            cube.SetActive(false); tractor.SetActive(false); back_camera.SetActive(false);
            sellCrop.SetActive(true); nextBtn.SetActive(false);
            StartCoroutine(hideTaskHints());
        }

        // Banner and native ads are hidden during play unless the stored "adsShow" string is
        // exactly "false"; that same flag gates every ad call in this class.
        if (PlayerPrefs.GetString("adsShow") != "false")
        {
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.hideNativeAd();
        }
    }
    public void SettingsBtn()
    {
        // Opens controlSel, freezes game time and mutes all audio globally through
        // AudioListener.volume.
        controlSel.SetActive(true);
        Time.timeScale = 0;
        AudioListener.volume = 0;
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape opens Pause only while the game is running, so it does nothing on an already
            // paused or completed screen.
            if (Time.timeScale != 0)
            {
                Pause.SetActive(true);
                Time.timeScale = 0;
            }
        }

        // This runs every frame, so C1 and C2 stay hidden from level 9 on even if something turns
        // them back on.
        if (MainMenu.levelNo > 8)
        {
            C1.SetActive(false); C2.SetActive(false);
        }

        // The checks below test exact values of the static hit counter, and each stage is
        // reapplied every frame while n holds that value. Example: at n 22, h2 turns on; at 30, q2
        // replaces q1 and h2 goes off.
        if(LevelCompleteTractor.n == 7)
        {
            h1.SetActive(true);
        }

        // This check runs before the n checks, so a stage that matches the current n in the same
        // frame can turn any of these objects back on.
        if(Fountain_Move.q4bol)
        {
            q1.SetActive(false);
            q2.SetActive(false);
            q3.SetActive(false);
            h1.SetActive(false);
            h2.SetActive(false);
        }

        if(LevelCompleteTractor.n == 15)
        {
            h1.SetActive(false);
            q1.SetActive(true);
        }

        if(LevelCompleteTractor.n == 22)
        {
            h2.SetActive(true);
        }

        if(LevelCompleteTractor.n == 30)
        {
            
            q2.SetActive(true);
            q1.SetActive(false);
            h2.SetActive(false);
        }

        if(LevelCompleteTractor.n == 37)
        {
            h3.SetActive(true);
        }
        
        if(LevelCompleteTractor.n == 45)
        {
            q3.SetActive(true);
            h3.SetActive(false);
        }

        if(LevelCompleteTractor.n == 52)
        {
            h4.SetActive(true);
        }

        // This is the final stage. At 55 hits LevelCompleteTractor also pauses the game and shows
        // its complete panel. q1 is not hidden here because the 30 stage already turned it off.
        if(LevelCompleteTractor.n == 55)
        {
            q2.SetActive(false);
            q3.SetActive(false);
            h4.SetActive(false);
            q4.SetActive(true);
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so a pause in the first five seconds delays the hiding
    /// until play resumes. It then hides every hint, whichever one the level showed.
    /// </summary>
    IEnumerator hideTaskHints()
    {
        yield return new WaitForSeconds(5f);
        AttachCult.SetActive(false);
        cultivateFarm.SetActive(false);
        attachSeed.SetActive(false);
        sowSeed.SetActive(false);
        attachWater.SetActive(false);
        spreadWater.SetActive(false);
        attachSprayer.SetActive(false);
        sprayField.SetActive(false);
        harvestCrop.SetActive(false);
        loadHarvest.SetActive(false);
        sellCrop.SetActive(false);
        reachFarm.SetActive(false);
    }
    public void PausePanel()
    {
        // comp, f and m are hidden while paused; Resume shows comp and f again.
        comp.SetActive(false); f.SetActive(false); m.SetActive(false);
        Time.timeScale = 0;
        Pause.SetActive(true);
        // sound is optional, and the null check lets scenes without it still pause.
        if (sound != null)
        {
            sound.SetActive(false);
        }
    }

    public void restart()
    {
        // n is static and keeps its value through the reload. If it were not cleared, Update would
        // reapply a progress stage at once, for example showing q2 if n was still 30.
        LevelCompleteTractor.n = 0;
        Pause.SetActive(false);
        // This reloads the currently loaded scene; the ad calls below still run within this call.
        Application.LoadLevel(Application.loadedLevel);
        if (PlayerPrefs.GetString("adsShow") != "false")
        {
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.hideNativeAd();
        }
    }

    public void Main_Menu()
    {
        LevelCompleteTractor.n = 0;
        // Loads scene 0, then requests an interstitial ad unless the "adsShow" flag is "false".
        Application.LoadLevel(0);
        if (PlayerPrefs.GetString("adsShow") != "false")
        {
            AdsManager.Instance.ShowInterstitial();
        }
    }

    public void Resume()
    {
        // Undoes PausePanel's hiding of comp and f and sets time back to normal speed.
        comp.SetActive(true);
        f.SetActive(true);
        Time.timeScale = 1;
        Pause.SetActive(false);
        if (sound != null)
        {
            sound.SetActive(true);
        }
        if (PlayerPrefs.GetString("adsShow") != "false")
        {
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.hideNativeAd();
        }
    }

    public void removeAdsCall()
    {
        // Passes the product id "adsremoved" to PurchaseHandler's shared instance.
        PurchaseHandler.instance.Purchase("adsremoved");
    }

    public void Next()
    {
        LevelCompleteTractor.n = 0;
        // These statics are set before any load, so they are already in place when scene 0 starts.
        MainMenu.comingFromNext = true;
        if (MainMenu.levelNo == 15)
        {
            Application.LoadLevel(0);
            if (PlayerPrefs.GetString("adsShow") != "false")
            {
                AdsManager.Instance.HideBanner();
            AdsManager.Instance.hideNativeAd();
            }
        }
        else
        {
            // Advances to the next level and raises the saved "levels" high-water mark only when
            // the new level is higher. Example: finishing level 4 with 4 saved stores 5; replaying
            // level 2 with 6 saved leaves 6.
            MainMenu.levelNo++;
            if (PlayerPrefs.GetInt("levels") < MainMenu.levelNo)
            {
                PlayerPrefs.SetInt("levels", MainMenu.levelNo);
            }
        }
        // Both paths end by loading scene 0 with levelNo already updated.
        Application.LoadLevel(0);
        if (PlayerPrefs.GetString("adsShow") != "false")
        {
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.hideNativeAd();
        }
    }
}
