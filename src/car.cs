using DG.Tweening;
using UnityEngine;

/// <summary>
/// Holds three groups of ten object references and has no behaviour of its own.
/// </summary>
public class car : MonoBehaviour {

    public GameObject r1, r2, r3, r4, r5, r6, r7, r8, r9, r10;
    public GameObject y1, y2, y3, y4, y5, y6, y7, y8, y9, y10;
    public GameObject c1, c2, c3, c4, c5, c6, c7, c8, c9,c10;

    // Use this for initialization
    void Start () {
     
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
