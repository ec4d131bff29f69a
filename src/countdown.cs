/*
 * Counts the static timeLeft down each frame and splits it into minutes and seconds. When both
 * reach zero, it pauses the game, shows LevelFailed and resets timeLeft to 70.
 */
using UnityEngine;
using UnityEngine.UI;
public class countdown : MonoBehaviour {
    public GameObject LevelFailed;
    float minutes;
    float seconds;
    public Text mytext;
    public Texture timerBG;
    public Texture gameover_Bg;
    public bool isgameoverr;
    public bool isgameovv;
    public AudioClip clicksound;
    /// <summary>
    /// Static, so every countdown shares this value and it persists across scene loads. startTimer
    /// overwrites it.
    /// </summary>
    public static float timeLeft = 70f;
    public GUISkin myskin;
    // Use this for initialization
    void Start () {
        mytext = GetComponent<Text>();
    }

    public void startTimer(float from){
        timeLeft = from;
        Update();
    }
    // Update is called once per frame
    void Update () {
        timeLeft -= Time.deltaTime;
        minutes = Mathf.Floor(timeLeft / 60);
        seconds = timeLeft % 60;
        if(seconds >59){
            seconds = 59;
        }
        // Once the time goes negative, Floor gives -1 minutes; clamping to zero lets the test
        // below fire.
        if(minutes < 0){
            minutes = 0;
            seconds = 0;
        }
        if (seconds <= 0 && minutes == 0)
        {
           
            Time.timeScale = 0;
           LevelFailed.SetActive(true);
            timeLeft = 70;
        }
    }
}
