using UnityEngine;

public class LevelComplete : MonoBehaviour
{
    int c;
    public GameObject[] Cubes;
    public GameObject Levelcomplete;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnTriggerEnter(Collider o)
    {

        if (o.gameObject.tag == "Comp")
        {
            Cubes[c].SetActive(false);
            c += 1;
        }
        if (c > 80)
        {
            Levelcomplete.SetActive(true);
        }

    }
}
