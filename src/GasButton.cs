/*
 * Tracks in the static Swap flag whether a trigger zone or a held button has switched it on, and
 * reacts to trigger zones by tag. Entering "Cul" sets Swap and hides Arrow. "Uncul" clears it,
 * hides the cultivate button and shows Arrow. "stop" pauses the game and shows levelComp, and "g"
 * hides cube.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GasButton : MonoBehaviour
{
    /// <summary>
    /// Because Swap is static, Start clears it so a value from an earlier scene does not carry
    /// over.
    /// </summary>
    public static bool Swap;
    public GameObject CultivateButton, CulCube, UnculCube;
    public GameObject Arrow, levelComp;
    public GameObject cube, field;
    // Use this for initialization
    void Start()
    {
        Swap = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter(Collider o)
    {

        if (o.gameObject.tag == "Cul")
        {
            Arrow.SetActive(false);
            Swap = true;
        }
        if (o.gameObject.tag == "Uncul")
        {
            CultivateButton.SetActive(false);
            Arrow.SetActive(true);
            
            Swap = false;
        }
        if (o.gameObject.tag == "stop")
        {
            Time.timeScale = 0;
            levelComp.SetActive(true);
        }
        if (o.gameObject.tag == "g")
        {
            cube.SetActive(false);
        }
    }

    /// <summary>
    /// Pressing the button sets Swap and releasing it clears Swap, overriding whatever the last
    /// trigger set.
    /// </summary>
    public void PointerDown()
    {
        Swap = true;
        print("pointer down");
    }

    public void PointerUp()
    {
        Swap = false;
        print("pointer up");
    }


    IEnumerator LoadingCulCube()
    {
        yield return new WaitForSeconds(5.0f);
        UnculCube.SetActive(true);
        CulCube.SetActive(false);
 
    }

    IEnumerator LoadingUNculCube()
    {
        yield return new WaitForSeconds(5.0f);
        UnculCube.SetActive(false);
        CulCube.SetActive(true);
    }
}
