/*
 * Runs a multi-stop level from trigger hits on this object. Start disables the passengers that
 * wait for a stop. Each tagged trigger then enables its passengers, shows the matching markers and
 * starts a coroutine that destroys those markers 2 seconds later. The stopf trigger ends the
 * level: after 2 seconds it freezes time and shows LevelComplete.
 */
using UnityEngine;
using System.Collections;

public class PlayerCollision_10 : MonoBehaviour {

	public PassengerScript m1;
	public PassengerScript m2;
	public PassengerScript m3;
	public PassengerScript m4;
	public PassengerScript m5;
	public PassengerScript m6;
	
	public PassengerScript md3;
	public PassengerScript md4;
	public PassengerScript md1;
	public PassengerScript md2;
	public PassengerScript md5;
	public PassengerScript md6;
	
	public PassengerScript f1;
	public PassengerScript f2;
	public PassengerScript f3;
	public PassengerScript fd1;
	public PassengerScript fd2;
	public PassengerScript fd3;
	
	public GameObject d;
	public GameObject d1;
	public GameObject d2;
	public GameObject d3;
	public GameObject d4;
	public GameObject d5;
	public GameObject d6;
	public GameObject d7;
	public GameObject d8;
	
	public GameObject LevelComplete;

	/// <summary>
	/// A disabled passenger does not move until its trigger enables it again.
	/// </summary>
	void Start () {
		m3.enabled=false;
		m4.enabled=false;
		m1.enabled=false;
		m2.enabled=false;
		f1.enabled=false;
		f2.enabled=false;
		m5.enabled=false;
		m6.enabled=false;
		f3.enabled=false;
	}
	void Update () {

	}
	public void OnTriggerEnter(Collider Ot)
	{
		// Tags are compared exactly and case-sensitively, so each trigger object needs this exact
		// tag string.
		if (Ot.gameObject.tag == "s") 
		{
			m3.enabled=true;
			
			m4.enabled=true;
			
		}
		
		
		// At the first stop f1 starts walking and markers d4 and d5 appear, and Passengerloading0
		// later clears both markers.
		if (Ot.gameObject.tag == "FLevel3") 
		{
			f1.enabled=true;
			d4.SetActive(true);
			d5.SetActive(true);
			
			StartCoroutine(Passengerloading0 ());
			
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
			m5.enabled=true;
			d2.SetActive(true);
			d3.SetActive(true);
			StartCoroutine(Passengerloading2 ());
			
		}
		
		// Enables f3 and m6 and shows marker d6 for 2 seconds.
		if (Ot.gameObject.tag == "stop") 
		{
			f3.enabled=true;
			m6.enabled=true;
			d6.SetActive(true);
			StartCoroutine(Passengerloading3 ());
			
		}
		
		
		
		
		// At the final stop Passengerloading4 and LevelCompleteloading both wait 2 scaled seconds,
		// starting in the same frame.
		if (Ot.gameObject.tag == "stopf") 
		{
			d7.SetActive(true);
			d8.SetActive(true);
			StartCoroutine(Passengerloading4 ());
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
	IEnumerator Passengerloading0()
	{
		yield return new WaitForSeconds(2f);
		Destroy(d4);
		Destroy(d5);
	}
	
	IEnumerator Passengerloading3()
	{
		yield return new WaitForSeconds(2f);
		Destroy(d6);
	}
	IEnumerator Passengerloading4()
	{
		yield return new WaitForSeconds(2f);
		Destroy(d7);
		Destroy(d8);
	}
	
	IEnumerator LevelCompleteloading()
	{
		yield return new WaitForSeconds(2f);
		// A timeScale of 0 stops physics and deltaTime-based movement such as PassengerScript's
		// walking.
		Time.timeScale = 0;
		LevelComplete.SetActive(true);
		
	}
}
