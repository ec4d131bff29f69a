/*
 * On any trigger entry, disables every active object tagged Fire, shows the level-complete panel
 * and pauses the game by setting the time scale to zero.
 */
using UnityEngine;

public class colldetection : MonoBehaviour {
    public bool iscollision;
    GameObject[] fire;
    public GameObject LevelCompleted;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnGUI()
    {
        
       
    }

    void OnTriggerEnter(Collider col)
    {
        fire = GameObject.FindGameObjectsWithTag("Fire");
        foreach(GameObject t in fire)
        {
            t.SetActive(false);
        }
        LevelCompleted.SetActive(true);
        Time.timeScale = 0;
    }
}
