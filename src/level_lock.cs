using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class level_lock : MonoBehaviour
{
    // Use this for initialization

    public GameObject level_panal, RewardedPanel, noVideoText;
    public static level_lock instance;

    void Start()
    {
        instance = this;
        // GetInt returns 0 when nothing is saved, and then no locks are hidden.
        unlock(PlayerPrefs.GetInt("levels"));
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame, but the flag is reset to "false" after one pass, so the unlock-all
        // work runs once per setting.
        if (PlayerPrefs.GetString("unlockAll") == "true")
        {
            PlayerPrefs.SetInt("levels", 15);
            unlock(PlayerPrefs.GetInt("levels"));
            PlayerPrefs.SetString("unlockAll", "false");
        }
    }
    void unlock(int var)
    {
        for (int i = 2; i <= var && i <= 15; i++)
        {
            // Level n's lock is child n + 13 of level_panal, so level 2 hides child 15 and level
            // 15 hides child 28. Level 1 is never locked, so the loop starts at 2; level 15's lock
            // is the last, so it stops there even when "levels" is 16.
            level_panal.transform.GetChild(i + 13).gameObject.SetActive(false);
        }
    }
    public void showRewardedDlg()
    {
        RewardedPanel.SetActive(true);
    }
    public void CloseVideoDlg()
    {
        RewardedPanel.SetActive(false);
    }
    public void watchVideoHere()
    {          

        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions()
            {
                resultCallback = result => {
                    Debug.Log(result.ToString());
                    if (result == ShowResult.Finished)
                    {
                        Debug.Log("Watched full Video . Result was :: " + result);
                        GrantRewardHere();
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
            noVideoText.SetActive(true);
            // Calls makeitFalse by name after two seconds to hide the notice again.
            Invoke("makeitFalse",2f);
        }
      
    }


    public void makeitFalse()
    {
        noVideoText.SetActive(false);
    }

    public void GrantRewardHere()
    {
        RewardedPanel.SetActive(false);
        // The saved level is raised before unlock reads it back, so the newly earned level's lock
        // is hidden at once.
        PlayerPrefs.SetInt("levels", PlayerPrefs.GetInt("levels") + 1);
        unlock(PlayerPrefs.GetInt("levels"));

    }
}
