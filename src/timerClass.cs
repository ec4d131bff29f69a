/*
 * Counts the static myTimer down from the inspector value timer and draws it as mm:ss over a frame
 * texture using the immediate-mode GUI. When time runs out, Update sets the game-over flag once
 * and sets the timer to zero. OnGUI rebuilds the text on each GUI pass from the minutes and
 * seconds set in Update.
 */
using UnityEngine;


[RequireComponent(typeof(AudioSource))]
public class timerClass : MonoBehaviour {
    public GUISkin guiskin;
    public static float myTimer;
    public float timer;
    public Texture timerframe;
    public bool isGameOver;
    public string textTime;

    private int minutes;
    private int seconds;
    private int fraction;
    private bool isInMyTimer;
    private bool isFail ;


    // Use this for initialization
    void Start () {
        isFail = false;
        minutes = 0;
        seconds = 0;
        fraction = 0;
        myTimer = timer;
    }
    void OnEnable()
    {
    }
    void OnDisable()
    {
    }
    // Update is called once per frame
    void Update () {
        myTimer -= Time.deltaTime;
        isInMyTimer = true;
        // The cast happens before the division, so 125.7 seconds gives 2 minutes and 5 seconds.
        minutes = (int)myTimer / 60;
        seconds = (int)myTimer % 60;
        // isFail ensures the game-over step runs only once.
        if (myTimer <= 0f && !isFail)
        {
            isFail = true;
            isGameOver = true;
            myTimer = 0f;
        }
    }

    void OnGUI()
    {
        GUI.DrawTexture(new Rect(Screen.width * 0.03f, Screen.height * 0.25f, Screen.width * 0.125f, Screen.height * 0.08f), timerframe);
        textTime = minutes.ToString("00") + ":" + seconds.ToString("00");
        // Stays false until the first Update, so before that only the frame is drawn.
        if (isInMyTimer)
        {
            // guiskin must define at least seven custom styles for index 6 to exist.
            GUI.Label(new Rect(Screen.width * 0.0615f, Screen.height * 0.27f, Screen.width * 0.2f, Screen.height * 0.4f), textTime, guiskin.customStyles[6]);
        }
    }

}
