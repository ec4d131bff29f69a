using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Fills the fiiler image while watering. "Cul" shows it and "Uncul" hides it.
/// </summary>
public class galvazo : MonoBehaviour {
    bool pani;
    bool panioff;
    public Image fiiler;
	// Use this for initialization
	void Start () {
		
	}
	
    public void OnTriggerEnter(Collider o)
    {

        if (o.gameObject.tag == "Cul")
        {
            fiiler.enabled = true;
            panioff = false;
            print("pani on");
        }
       
    
      
        if (o.gameObject.tag == "Uncul")
        {
            panioff = true;
            fiiler.enabled = false;
        }
    }

    // Update is called once per frame
    void Update () {
        if (pani == true)
        {
            // The fill step is per frame, not per second. At 60 fps, 0.0005 per frame goes from 0
            // to 1 in 2000 frames, about 33 seconds.
            fiiler.fillAmount += 0.0005f;
        }

        // After "Uncul" pani is reset every frame, until "Cul" clears panioff.
        if (panioff == true)
        {
            pani = false;
            Debug.Log("ddddd" + pani);
        }
    }

    public void Watering()
    {
        pani = true;
        print("watering");
    }
}
