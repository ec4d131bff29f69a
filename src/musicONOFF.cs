/*
 * Pauses all audio while enabled and resumes on disable; isSound mirrors this.
 */
using UnityEngine;

public class musicONOFF : MonoBehaviour {
	public static bool isSound;

    void OnEnable()
    {
		AudioListener.pause = true;
		isSound = true;
    }
	void OnDisable()
    {
		AudioListener.pause = false;
		isSound = false;
    }
}
