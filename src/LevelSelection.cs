/*
 * When the scene starts, hides all ten level objects and then shows the one that matches
 * MainMenu.levelNo. A levelNo outside 1 to 10 leaves every one hidden.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{

    /// <summary>
    /// Level1 to Level10 match levelNo 1 to 10 in order.
    /// </summary>
    public GameObject Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8, Level9, Level10;
    void Start()
    {
        SeletLevels();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void SeletLevels()
    {
        // Hiding all ten first means at most one is active, whatever state they had in the scene.
        Level1.SetActive(false);
        Level2.SetActive(false); Level3.SetActive(false); Level4.SetActive(false); Level5.SetActive(false);
        Level6.SetActive(false); Level7.SetActive(false); Level8.SetActive(false); Level9.SetActive(false); Level10.SetActive(false);

        // The checks are separate ifs, but levelNo can equal only one value, so only one object is
        // turned on.
        if (MainMenu.levelNo == 1)
        {
            Level1.SetActive(true);
        }
        if (MainMenu.levelNo == 2)
        {
            Level2.SetActive(true);
        }
        if (MainMenu.levelNo == 3)
        {
            Level3.SetActive(true);
        }
        if (MainMenu.levelNo == 4)
        {
            Level4.SetActive(true);
        }
        if (MainMenu.levelNo == 5)
        {
            Level5.SetActive(true);
        }
        if (MainMenu.levelNo == 6)
        {
            Level6.SetActive(true);
        }
        if (MainMenu.levelNo == 7)
        {
            Level7.SetActive(true);
        }
        if (MainMenu.levelNo == 8)
        {
            Level8.SetActive(true);
        }
        if (MainMenu.levelNo == 9)
        {
            Level9.SetActive(true); 
        }
        if (MainMenu.levelNo == 10)
        {
            Level10.SetActive(true);
        }
    }
    
}
