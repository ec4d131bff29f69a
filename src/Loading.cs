using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Loading : MonoBehaviour
{

    public GameObject loading_panal;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(loadingwait());
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Shows the loading panel for two seconds, then loads scene 1. The timer uses scaled time, so
    /// it never finishes if timeScale is 0.
    /// </summary>
    IEnumerator loadingwait()
    {
        yield return new WaitForSeconds(2f);
        Application.LoadLevel(1);
    }
}
