/*
 * Swaps the tractor for an attached version when it enters a trigger, and at start shows one level
 * marker. OnTriggerEnter matches the other collider's tag against six values. Each match enables
 * one object, disables its paired object and the Tractor, and switches from BackCam to MainCam.
 * tags hides all six markers, then enables one for odd levels 1 to 13. Even levels show no marker,
 * and levels 9 and 11 share level_6tag.
 */
using DG.Tweening;
using UnityEngine;

public class TractorAttach : MonoBehaviour {

    public GameObject Plough1, Plough2, BackCam, MainCam, Drill1, Drill2, Sprayer1, Sprayer2, Tanker1, Tanker2, Tractor, Trolley1, Trolley2, TracTrolley8, trolley;
    public GameObject level_1tag, level_2tag, level_3tag, level_4tag, level_6tag, level_8tag;

    // Use this for initialization
    void Start () {
        tags();
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    public void OnTriggerEnter(Collider o)
    {

        // The tag tests are separate ifs, but a collider has only one tag, so at most one branch
        // runs per entry.
        if (o.gameObject.tag == "AC")
        {

            Plough1.SetActive(true);
            Plough2.SetActive(false);
            Tractor.SetActive(false);
            BackCam.SetActive(false);
            MainCam.SetActive(true);
        }
        if (o.gameObject.tag == "AD")
        {
            Drill1.SetActive(true);
            Drill2.SetActive(false);
            Tractor.SetActive(false);
            BackCam.SetActive(false);
            MainCam.SetActive(true);

        }
      
        if (o.gameObject.tag == "AS")
        {

            Sprayer1.SetActive(true);
            Sprayer2.SetActive(false);
            Tractor.SetActive(false);
            BackCam.SetActive(false);
            MainCam.SetActive(true);

        }
        if (o.gameObject.tag == "AT")
        {
            Tanker1.SetActive(true);
            Tanker2.SetActive(false);
            Tractor.SetActive(false);
            BackCam.SetActive(false);
            MainCam.SetActive(true);
        }

        if (o.gameObject.tag == "ATR")
        {
            Trolley1.SetActive(true);
            Trolley2.SetActive(false);
            Tractor.SetActive(false);
            BackCam.SetActive(false);
            MainCam.SetActive(true);
        }

        // LEV8 swaps TracTrolley8 and trolley rather than the Trolley1 and Trolley2 pair.
        if (o.gameObject.tag == "LEV8")
        {
            TracTrolley8.SetActive(true);
            trolley.SetActive(false);
            Tractor.SetActive(false);
            BackCam.SetActive(false);
            MainCam.SetActive(true);
        }
    }

    public void tags()
    {
        // Clearing every marker first leaves at most one marker on after the checks below.
        level_1tag.SetActive(false);
        level_2tag.SetActive(false);
        level_3tag.SetActive(false);
        level_4tag.SetActive(false);
        level_6tag.SetActive(false);
        level_8tag.SetActive(false);

        if (MainMenu.levelNo == 1)
        {
            level_1tag.SetActive(true);

        }
        if (MainMenu.levelNo == 3)
        {
            level_2tag.SetActive(true);

        }
        if (MainMenu.levelNo == 5)
        {
            level_3tag.SetActive(true);
        }
        if (MainMenu.levelNo == 7)
        { level_4tag.SetActive(true); }
        if (MainMenu.levelNo == 9)
        { level_6tag.SetActive(true); }

        if (MainMenu.levelNo == 11)
        { level_6tag.SetActive(true); }

        if (MainMenu.levelNo == 13)
        { level_8tag.SetActive(true); }
    }
}
