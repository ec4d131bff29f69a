/*
 * Runs a stop sequence from trigger hits tagged FLevel2 to Flevel2.3. Each trigger enables its
 * passengers and shows markers that a coroutine destroys 2 seconds later. The last trigger also
 * freezes time and shows LevelComplete after 2 seconds. Start disables the four passengers that
 * the triggers later enable.
 */
using UnityEngine;
using System.Collections;

public class PlayerCollision_7 : MonoBehaviour {

	public PassengerScript m1;

	public PassengerScript m2;

	
	public PassengerScript md1;

	public PassengerScript md2;	
	
	public PassengerScript f1;

	public PassengerScript f2;
	
	public PassengerScript fd1;

	public PassengerScript fd2;

	
	public GameObject d;

	public GameObject d1;

	public GameObject d2;

	public GameObject d3;


	
	public GameObject LevelComplete;


	void Start () {
		m1.enabled=false;
		m2.enabled=false;

		f1.enabled=false;
		f2.enabled=false;
	}
	void Update () {

	}
	public void OnTriggerEnter(Collider Ot)
	{
		if (Ot.gameObject.tag == "FLevel2") 
		{
			f1.enabled=true;;

		}

		if (Ot.gameObject.tag == "FLevel2.1") 
		{
			m1.enabled=true;
			d.SetActive(true);
			StartCoroutine(Passengerloading ());
			
		}
		// f2 and m2 start walking together at this stop.
		if (Ot.gameObject.tag == "FLevel2.2") 
		{
			f2.enabled=true;
			m2.enabled=true;
			d1.SetActive(true);
			StartCoroutine(Passengerloading1 ());
			
		}
		// The lowercase l is part of the tag, and string == compares case-sensitively, so the
		// trigger object's tag must match it exactly.
		if (Ot.gameObject.tag == "Flevel2.3") 
		{
			d2.SetActive(true);
			d3.SetActive(true);
			StartCoroutine(Passengerloading2 ());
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
	IEnumerator Passengerloading2()
	{
		yield return new WaitForSeconds(2f);	
		Destroy(d2);
		Destroy(d3);
	}

	IEnumerator LevelCompleteloading()
	{
		yield return new WaitForSeconds(2f);
		Time.timeScale = 0;
		LevelComplete.SetActive(true);
		
	}
}
