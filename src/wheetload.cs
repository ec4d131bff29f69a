using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class wheetload : MonoBehaviour {

    public GameObject wheetOntroly,wheetintroly2, wheetintroly3;
    public GameObject wheetinfield1, wheetinfield2, wheetinfiled3;
    public GameObject complete;

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnTriggerEnter(Collider col)
    {
        // The three coroutines run side by side on scaled time. Wheat moves at 1.5, 2.5 and 4
        // seconds, and the third completes the level. Entering the trigger again starts another set.
        if(col.gameObject.tag == "Load3")
        {
            StartCoroutine(loadWheat3());
            StartCoroutine(loadWheat1());
            StartCoroutine(loadWheat2());

        }
    }

    IEnumerator loadWheat1()
    {
        yield return new WaitForSeconds(1.5f);
        wheetinfield1.SetActive(false);
        wheetOntroly.SetActive(true);
    }
    IEnumerator loadWheat2()
    {
        yield return new WaitForSeconds(2.5f);
        wheetinfield2.SetActive(false);
        wheetintroly2.SetActive(true);
    }
    IEnumerator loadWheat3()
    {
        yield return new WaitForSeconds(4f);
        wheetinfiled3.SetActive(false);
        wheetintroly3.SetActive(true);
       
        completeLevel();
    }

    void completeLevel()
    {
        complete.SetActive(true);
        Time.timeScale = 0f;
      
    }
}
