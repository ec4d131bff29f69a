using UnityEngine;

public class dieanim : MonoBehaviour {
    
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Destroy waits 5 seconds so the death animation can play first.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag == "Truck")
        {
            print("yesssssssssssssssssss");
            GetComponent<Animation>().Play("Daying_on_belt");
            Destroy(gameObject, 5.0f);
        }
    }
}
