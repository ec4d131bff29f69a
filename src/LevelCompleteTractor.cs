/*
 * Counts "comp"-tagged triggers and turns off each one hit. The count goes into the static n that
 * GamePlayTractor watches. At 55 it pauses the game, hides Comp, q4 and Fail, and shows l.
 */
using UnityEngine;

public class LevelCompleteTractor : MonoBehaviour
{
    int c;
    public GameObject l, Comp, Fail;
    public GameObject q4;
    public static int n = 0;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnTriggerEnter(Collider o)
    {

        if (o.gameObject.tag == "comp")
        {
            o.gameObject.SetActive(false);
            c += 1;
            n = c;
            if (c == 55)
            {
                Time.timeScale = 0;
                Comp.SetActive(false); q4.SetActive(false); Fail.SetActive(false);
                l.SetActive(true);
            }

        }


    }
}
