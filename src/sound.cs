/*
 * Plays seven assigned clips once each on this object's AudioSource, at growing gaps after the
 * scene starts. Unity runs Start as a coroutine because it returns IEnumerator.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class sound : MonoBehaviour {

	public AudioClip clip1;
	public AudioClip clip2;
	public AudioClip clip3;
	public AudioClip clip4;
	public AudioClip clip5;
	public AudioClip clip6;
	public AudioClip clip7;

	public IEnumerator Start () {

		yield return new WaitForSeconds (2);
		GetComponent<AudioSource>().PlayOneShot(clip1);

		// Each wait counts from the previous clip's start, not from scene start, so clip2 plays at
		// 2+10=12 seconds and clip7 at 212 seconds.
		yield return new WaitForSeconds (10);
		GetComponent<AudioSource>().PlayOneShot(clip2);

		yield return new WaitForSeconds (20);
		GetComponent<AudioSource>().PlayOneShot(clip3);

		yield return new WaitForSeconds (30);
		GetComponent<AudioSource>().PlayOneShot(clip4);

		yield return new WaitForSeconds (40);
		GetComponent<AudioSource>().PlayOneShot(clip5);

		yield return new WaitForSeconds (50);
		GetComponent<AudioSource>().PlayOneShot(clip6);

		yield return new WaitForSeconds (60);
		GetComponent<AudioSource>().PlayOneShot(clip7);

    }

	public void Update () {
	}
}
