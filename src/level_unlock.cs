/*
 * When enabled, raises the saved "levels" value to the current level plus one. It never lowers the
 * value and acts only while the stored value is under 16.
 */
using UnityEngine;

public class level_unlock : MonoBehaviour {

    void OnEnable()
    {
        if (PlayerPrefs.GetInt("levels") < 16)
           {
                if (PlayerPrefs.GetInt("levels") < MainMenu.levelNo + 1)
                {
                    PlayerPrefs.SetInt("levels", MainMenu.levelNo + 1);
                }
           }
    }


    void OnDisable()
    {
        
    }
}
