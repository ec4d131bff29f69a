/*
 * Runs a stop sequence from trigger hits tagged FLevel3 to FLevel3.3. Each trigger enables its
 * passengers and shows markers that are destroyed 2 seconds later. FLevel3.3 also freezes time and
 * shows LevelComplete after 2 seconds.
 */
using UnityEngine;
using System.Collections;

public class PlayerCollision_8 : MonoBehaviour {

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

	/// <summary>
	/// The four passengers that OnTriggerEnter enables start disabled, so none of them walks before
	/// its stop.
	/// </summary>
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
		// FLevel3 only starts f1 and shows no marker.
		if (Ot.gameObject.tag == "FLevel3") 
		{
			f1.enabled=true;;

		}

		if (Ot.gameObject.tag == "FLevel3.1") 
		{
			m1.enabled=true;
			d.SetActive(true);
			StartCoroutine(Passengerloading ());
			
		}
		if (Ot.gameObject.tag == "FLevel3.2") 
		{
			f2.enabled=true;
			m2.enabled=true;
			d1.SetActive(true);
			StartCoroutine(Passengerloading1 ());
			
		}
		if (Ot.gameObject.tag == "FLevel3.3") 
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

	/// <summary>
	/// This starts in the same frame as Passengerloading2, so both wait the same 2 scaled seconds.
	/// </summary>
	IEnumerator LevelCompleteloading()
	{
		yield return new WaitForSeconds(2f);
		Time.timeScale = 0;
		LevelComplete.SetActive(true);
		
	}
}
