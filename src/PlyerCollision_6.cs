/*
 * Runs a three-trigger level. FLevel1 starts m1. FLevel1.1 starts f1 and shows marker d for 2
 * seconds. FLevel1.2 shows d1 for 2 seconds, then freezes time and shows LevelComplete.
 */
using UnityEngine;
using System.Collections;

public class PlyerCollision_6 : MonoBehaviour {

	 public PassengerScript m1;

	 public PassengerScript md1;

	 public PassengerScript f1;

	 public PassengerScript fd1;

	
	public GameObject d;
	

	public GameObject d1;

	public GameObject LevelComplete;
	// Use this for initialization
	void Start () {
		// These two stay idle until FLevel1 and FLevel1.1 enable them.
		m1.enabled=false;
		f1.enabled=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter(Collider Ot)
	{
		if (Ot.gameObject.tag == "FLevel1") 
		{
			m1.enabled=true;;
			
		}
		
		if (Ot.gameObject.tag == "FLevel1.1") 
		{
			f1.enabled=true;
			d.SetActive(true);
			StartCoroutine(Passengerloading ());
			
		}


		if (Ot.gameObject.tag == "FLevel1.2") 
		{
			d1.SetActive(true);

			StartCoroutine(Passengerloading1 ());
			StartCoroutine(LevelCompleteloading ());
		}
	}
	
	
	
	IEnumerator Passengerloading()
	{
		yield return new WaitForSeconds(2f);	
		Destroy(d);
	}

	IEnumerator Passengerloading1()
	{
		yield return new WaitForSeconds(2f);	
		Destroy(d1);
	}
	
	IEnumerator LevelCompleteloading()
	{
		yield return new WaitForSeconds(2f);
		// With timeScale at 0, scaled waits and deltaTime-driven movement stop while LevelComplete
		// is shown.
		Time.timeScale = 0;
		LevelComplete.SetActive(true);
		
	}
}
