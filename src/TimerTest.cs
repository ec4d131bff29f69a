/*
 * Runs a per-level countdown that is shown in a text field. When the count reads zero, it pauses
 * the game and offers a rewarded video. LevelsTimer writes the start value into the text from
 * MainMenu.levelNo and parses it back into timer, so the text is both the display and the source
 * of the count. Update counts down while time runs and switches objects f1 to f8 on and off at
 * fixed readings. A finished ad leads to grantReward, which restores time and restarts the count.
 * Declining through crossBtn shows the failure panel instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class TimerTest : MonoBehaviour {

    public Text levelTime;
    public GameObject novideoText;
    public GameObject rewardedPanel;
    public GameObject LevelFailPanel;
    public GameObject f1, f2, f3, f4, f5, f6, f7,f8;
    public GameObject Failed;
    public GameObject Complete;
    /// <summary>
    /// Seconds left as a float. LevelsTimer seeds it and Update subtracts from it.
    /// </summary>
    float timer;
    bool isAds;
    /// <summary>
    /// Assigned in Start, so it refers to the most recently started instance.
    /// </summary>
    public static TimerTest instance;
    // Use this for initialization
    void Start () {
        instance = this;
        // Needs MainMenu.levelNo set beforehand, or the text keeps whatever reading it already
        // has.
        LevelsTimer();
        isAds = true;
    }
	
    void failed()
    {
        LevelFailPanel.SetActive(true);
    }

    /// <summary>
    /// Declining the video closes the offer and shows the level-failed panel, while time stays
    /// paused.
    /// </summary>
    public void crossBtn()
    {
        rewardedPanel.SetActive(false);
        failed();
    }

    public void watchVideo()
    {
       
            // When no ad is ready, a brief message appears instead and time stays paused.
            if (Advertisement.IsReady())
            {

                Advertisement.Show("rewardedVideo", new ShowOptions()
                {
                    resultCallback = result =>
                    {
                        Debug.Log(result.ToString());

                        if (result == ShowResult.Finished)
                        {
                            Debug.Log("Watched full Video . Result was :: " + result);


                            grantReward();
                        }
                        else
                        {
                            Debug.Log("No award given. Result was :: " + result);

                        }
                    }

                });


            }
            else
            {
                Debug.Log("UnityAD Failed to Fetch");
            novideoText.SetActive(true);
            // Invoke looks up makeitFalse by name, so renaming that method breaks the hiding of
            // the message.
            Invoke("makeitFalse", 1.0f);
            }
        }
    void makeitFalse()
    {
        novideoText.SetActive(false);
    }
       

    

    /// <summary>
    /// Restores time and restarts the full level count. f8 is shown again so the f-object sequence
    /// starts from its first state.
    /// </summary>
    public void grantReward()
    {
        rewardedPanel.SetActive(false);
        f8.SetActive(true);
        Time.timeScale = 1;
        LevelsTimer();


    }

    // Update is called once per frame
    void Update () {
        if(Time.timeScale != 0)
        {
            timer -= Time.deltaTime;
            // The "00" format rounds to a whole number, so 179.6 shows "180" and 0.4 shows "00".
            // Every later check compares against this string, not the float.
            levelTime.text = timer.ToString("00");

        }
        // Fires once the display rounds to "00", which happens when the timer drops below 0.5.
        // LevelsTimer resets the text before the pause, so this check does not fire again on the
        // next frame.
        if(levelTime.text== "00")
        {
            LevelsTimer();
            Time.timeScale = 0;
            rewardedPanel.SetActive(true);
        }

        // These readings step the gauge for levels 1-5, which start at 180. Each reading lasts
        // about one second, so repeating SetActive calls are harmless.
        if (MainMenu.levelNo <= 5)
        {
        if (levelTime.text == "180")
        {
            f8.SetActive(false);
            f7.SetActive(true);
        }

        if (levelTime.text == "150")
        {
            f7.SetActive(false);
            f6.SetActive(true);
        }
        if (levelTime.text == "130")
        {
            f6.SetActive(false);
            f5.SetActive(true);
        }
        if (levelTime.text == "100")
        {
            f5.SetActive(false);
            f4.SetActive(true);
        }
        if (levelTime.text == "80")
        {
            f4.SetActive(false);
            f3.SetActive(true);
        }

        if (levelTime.text == "60")
        {
            f3.SetActive(false);
            f2.SetActive(true);
        }
        if (levelTime.text == "25")
        {
            f2.SetActive(false);
            f1.SetActive(true);
        }
        if (levelTime.text == "10")
        {
            f1.SetActive(false);
        }
        }

        // These levels start at 120, so readings from 120 down to 81 leave the objects as they are
        // until "80".
        if (MainMenu.levelNo>5)
        {
            if (levelTime.text == "80")
            {
                f8.SetActive(false);
                f7.SetActive(true);
            }

            if (levelTime.text == "70")
            {
                f7.SetActive(false);
                f6.SetActive(true);
            }
            if (levelTime.text == "60")
            {
                f6.SetActive(false);
                f5.SetActive(true);
            }
            if (levelTime.text == "50")
            {
                f5.SetActive(false);
                f4.SetActive(true);
            }
            if (levelTime.text == "40")
            {
                f4.SetActive(false);
                f3.SetActive(true);
            }

            if (levelTime.text == "30")
            {
                f3.SetActive(false);
                f2.SetActive(true);
            }
            if (levelTime.text == "20")
            {
                f2.SetActive(false);
                f1.SetActive(true);
            }
            // "01" is the last reading before "00" triggers the offer, so f1 is hidden just before
            // expiry.
            if (levelTime.text == "01")
            {
                f1.SetActive(false);
            }
        }
		
    }
    /// <summary>
    /// Levels 1 to 5 start at 180 and levels 6 to 15 at 120. Any other level number leaves the text
    /// unchanged, so the parse reuses the current reading.
    /// </summary>
    public void LevelsTimer()
    {
        if (MainMenu.levelNo == 1)
        {
            levelTime.text = "180";
        }
       
        if (MainMenu.levelNo == 2)
        {
            levelTime.text = "180";
        }

        if (MainMenu.levelNo == 3)
        {
            levelTime.text = "180";
        }
        if (MainMenu.levelNo == 4)
        {
            levelTime.text = "180";
        }
        if (MainMenu.levelNo == 5)
        {
            levelTime.text = "180";
        }
        if (MainMenu.levelNo == 6)
        {
            levelTime.text = "120";
        }
        if (MainMenu.levelNo == 7)
        {
            levelTime.text = "120";
        }
        if (MainMenu.levelNo == 8)
        {
            levelTime.text = "120";
        }
        if (MainMenu.levelNo == 9)
        {
            levelTime.text = "120";
        }
        if (MainMenu.levelNo == 10)
        {
            levelTime.text = "120";
        }
        if (MainMenu.levelNo == 11)
        {
            levelTime.text = "120";
        }
        if (MainMenu.levelNo == 12)
        {
            levelTime.text = "120";
        }
        if (MainMenu.levelNo == 13)
        {
            levelTime.text = "120";
        }
        if (MainMenu.levelNo == 14)
        {
            levelTime.text = "120";
        }
        if (MainMenu.levelNo == 15)
        {
            levelTime.text = "120";
        }


        // int.Parse works here because the text always holds a whole-number string.
        timer = int.Parse(levelTime.text);
    }
   
}
