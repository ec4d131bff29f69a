/*
 * Runs a stop sequence from trigger hits on this object, and Start disables six passengers. Tag s
 * starts m3 and m4. The FLevel3 tags start their passengers and show markers that coroutines
 * destroy 2 seconds later. FLevel3.3 also ends the level by freezing time and showing
 * LevelComplete after 2 seconds.
 */
using UnityEngine;
using System.Collections;

public class PlayerCollision_9 : MonoBehaviour {

	public PassengerScript m1;

	public PassengerScript m2;

	public PassengerScript m3;

	public PassengerScript m4;


	public PassengerScript md3;

	public PassengerScript md4;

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
	
	public GameObject d4;
	
	public GameObject d5;

	public GameObject LevelComplete;

	void Start () {
		m3.enabled=false;
		m4.enabled=false;
		m1.enabled=false;
		m2.enabled=false;
		f1.enabled=false;
		f2.enabled=false;
	}
	void Update () {

	}
	public void OnTriggerEnter(Collider Ot)
	{
		// Stop s starts two passengers at once and shows no marker.
		if (Ot.gameObject.tag == "s") 
		{
			m3.enabled=true;
			
			m4.enabled=true;
			
		}

		
		// Unlike the other FLevel3 stops, this one also shows d4 and d5, which Passengerloading3
		// clears.
		if (Ot.gameObject.tag == "FLevel3") 
		{
			f1.enabled=true;
			d4.SetActive(true);
			d5.SetActive(true);
			StartCoroutine(Passengerloading3 ());
			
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
	IEnumerator Passengerloading3()
	{
		yield return new WaitForSeconds(2f);
		Destroy(d4);
		Destroy(d5);
	}
	IEnumerator LevelCompleteloading()
	{
		yield return new WaitForSeconds(2f);
		// timeScale stays 0 after this, so scaled waits and deltaTime movement stop until
		// timeScale is set back above 0.
		Time.timeScale = 0;
		LevelComplete.SetActive(true);
		
	}}
