/*
 * Counts "HR"-tagged wheat objects the collider passes through and drives a progress display from
 * that count. Each hit deactivates the wheat so it counts only once. Update shows pic to pic5 at
 * rising thresholds, and at exactly 100 shows com and pauses the game.
 */
using UnityEngine;
using UnityEngine.UI;
public class Harvest : MonoBehaviour
{
    public GameObject reeler, cube;
    public GameObject wheat1, com;
    public Image filler;
    private float temp;
    private bool fil;
    public GameObject pic, pic2,pic3,pic4,pic5;

    /// <summary>
    /// count is static, so Start resets it for each play of the level.
    /// </summary>
    static int count = 0;
    // Use this for initialization
    void Start()
    {
        count = 0;

    }

    // Update is called once per frame
    void Update()
    {
        // An exact match works because count rises by one per hit and so passes through 100. pic5
        // appears in the same frame because 100 is above 99.
        if (count == 100)
        {
            com.SetActive(true);
            Time.timeScale = 0;
        }

        // Example: after 36 hits pic and pic2 are on; nothing here turns them back off.
        if(count>20)
        pic.SetActive(true);

        if (count > 35)
            pic2.SetActive(true);

        if (count > 55)
            pic3.SetActive(true);

        if (count > 80)
            pic4.SetActive(true);

        if (count > 99)
            pic5.SetActive(true);


        if (fil)
            Debug.Log("fil called in update"+fil);
    }

    public void OnTriggerEnter(Collider o)
    {

        if (o.gameObject.tag == "HR")
        {
            print("Wheat");
            o.gameObject.SetActive(false);
            count += 1;
            temp = count;
            fil = true;
            print("temp called/...." + temp);
            print("count.....=" + count);
            print("fiil called" + fil);

            
        }
        if (o.gameObject.tag == "g")
        {
            cube.SetActive(false);
        }
    }
}
