/*
 * Runs the main menu scene by switching panels on and off: the menu, tractor selection, the level
 * list, control selection and the side panels. Player choices are kept in PlayerPrefs. Start
 * restores saved state in a fixed order: the level count, the sound icons, one level lock, the
 * chosen tractor's tick, glow and carousel page, the tractor locks, the banner ad and the purchase
 * buttons. A locked tractor is unlocked through a rewarded video. The selection method stores the
 * colour in whichTractor, watchVideoFtn plays the ad, and grantTractorRew writes the unlock flag
 * and reselects the tractor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour {

	public GameObject Menu;
	public GameObject Levels;
	public GameObject controlSel;
	public GameObject Quit;
	public GameObject s1;
	public GameObject s2;
	public GameObject greenTractor;
	public GameObject redTractor;
	public GameObject blueTractor;
	public GameObject orangeTractor;

	public GameObject greenLock;
	public GameObject blueLock;
	public GameObject orangeLock;
	public GameObject greentick;
	public GameObject bluetick;
	public GameObject orangetick;
	public GameObject redtick;
	public GameObject rightNBtn;
	public GameObject LeftNBtn;
	public GameObject videoDlg;
	public GameObject novideoText;
	/// <summary>
	/// Holds the locked tractor whose video dialog is open: "Green", "Blue" or "Orange", or
	/// "nothing" after Start. grantTractorRew compares it against these exact strings.
	/// </summary>
	string whichTractor;
	public GameObject quit;
	public GameObject morePanel;

	public GameObject removeAdsBtn;
	public GameObject unlockAllBtn;
	/// <summary>
	/// Start hides lockImages[levelNo - 2] for levelNo 2 through 10, so the array needs at least
	/// nine entries.
	/// </summary>
	public GameObject[] lockImages;
    public GameObject lading;
    public GameObject tractorSelection;
    public GameObject OrangeGlow;
    public GameObject GreenGlow;
    public GameObject BlueGlow;
    public GameObject redGlow;


    /// <summary>
    /// Written by the LevelN methods and read by Start. Being static, it keeps its value when the
    /// menu scene loads again in the same session.
    /// </summary>
    public static int levelNo= 0;
	/// <summary>
	/// Set to 1 by SoundOn and to 2 by SoundOff. Nothing in this class reads it.
	/// </summary>
	public static int a;
    public static MainMenu instance;
    /// <summary>
    /// When this is true at Start, the level list opens instead of the main menu. Start then clears
    /// it, so it applies to one load only.
    /// </summary>
    public static bool comingFromNext;

    void Start () 
	{
		
		// A scene left with Time.timeScale at 0 would freeze the menu and its Invoke timers, so it
		// is reset to 1 first.
		Time.timeScale=1;
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		// The static instance is assigned only in Start. Anything that reads it earlier sees the
		// last value assigned, or null.
		instance = this;
		// A missing "levels" key reads as 0, so a fresh install records one level. hidebuttons
		// compares this count with 15.
		if(PlayerPrefs.GetInt("levels")==	0)
		
		{
			PlayerPrefs.SetInt("levels",1);
		}

		
		whichTractor = "nothing";

		// AudioListener.pause is static and lasts across scene loads. The speaker icons and the
		// volume are resynced from it: s2 and volume 0 when audio is paused, s1 and volume 1 when
		// it is not.
		if( AudioListener.pause == true )
		{
			s1.SetActive (false);
			s2.SetActive (true);
			AudioListener.volume = 0;
		}
		else if(AudioListener.pause == false)
		{
			s1.SetActive (true);
			s2.SetActive (false);
			AudioListener.volume = 1;
		}
		else
		{
			s1.SetActive (true);
			s2.SetActive (false);
			AudioListener.pause = false;
			AudioListener.volume = 1;
		}
		Time.timeScale = 1;
		// At most one lock image is hidden, chosen from the last level picked. levelNo n hides
		// lockImages[n - 2], so levelNo 5 hides lockImages[3]. levelNo 0, 1 and 11 to 15 match no
		// branch.
		if(levelNo == 2)
		{
			lockImages [0].SetActive (false);
		}
		  if (levelNo == 3)
		{
			lockImages [1].SetActive (false);
		}
		  if (levelNo == 4)
		{
			lockImages [2].SetActive (false);
		}
		  if (levelNo == 5)
		{
			lockImages [3].SetActive (false);
		}
		  if (levelNo == 6)
		{
			lockImages [4].SetActive (false);
		}
		  if (levelNo == 7)
		{
			lockImages [5].SetActive (false);
		}
		  if (levelNo == 8)
		{
			lockImages [6].SetActive (false);
		}
		  if (levelNo == 9)
		{
			lockImages [7].SetActive (false);
		}
		  if (levelNo == 10)
		{
			lockImages [8].SetActive (false);
		}
		// Any saved value other than the four colours, including a missing key, resets the choice
		// to red and marks red.
		if (PlayerPrefs.GetString("tractor") != "red" & PlayerPrefs.GetString("tractor") != "green" & PlayerPrefs.GetString("tractor") != "blue" & PlayerPrefs.GetString("tractor") != "orange")
		{
			PlayerPrefs.SetString ("tractor", "red");
			greentick.SetActive (false);
			bluetick.SetActive (false);
			orangetick.SetActive (false);
			redtick.SetActive (true);
			GreenGlow.SetActive (false);
			redGlow.SetActive (true);
			BlueGlow.SetActive (false);
			OrangeGlow.SetActive (false);

		}
		else if (PlayerPrefs.GetString("tractor") == "red")
		{
			greentick.SetActive (false);
			bluetick.SetActive (false);
			orangetick.SetActive (false);
			redtick.SetActive (true);
			redGreenTractor();
			GreenGlow.SetActive (false);
			redGlow.SetActive (true);
			BlueGlow.SetActive (false);
			OrangeGlow.SetActive (false);
		}
		else if (PlayerPrefs.GetString("tractor") == "green" & PlayerPrefs.GetString("unLockGreen") == "true")
		{
			greentick.SetActive (true);
			bluetick.SetActive (false);
			orangetick.SetActive (false);
			redtick.SetActive (false);
			greenLock.SetActive (false);
			GreenGlow.SetActive (true);
			redGlow.SetActive (false);
			BlueGlow.SetActive (false);
			OrangeGlow.SetActive (false);
			redGreenTractor ();
		}
		else if (PlayerPrefs.GetString("tractor") == "blue" & PlayerPrefs.GetString("unLockBlue") == "true")
		{
			greentick.SetActive (false);
			bluetick.SetActive (true);
			orangetick.SetActive (false);
			redtick.SetActive (false);
			blueLock.SetActive (false);
			GreenGlow.SetActive (false);
			redGlow.SetActive (false);
			BlueGlow.SetActive (true);
			OrangeGlow.SetActive (false);
			// Blue and orange are on the second carousel page, so that page is shown for them.
			blueOrangeTractor ();
		}
		else if (PlayerPrefs.GetString("tractor") == "orange" & PlayerPrefs.GetString("unLockOrange") == "true")
		{
			greentick.SetActive (false);
			bluetick.SetActive (false);
			orangetick.SetActive (true);
			redtick.SetActive (false);
			orangeLock.SetActive (false);
			GreenGlow.SetActive (false);
			redGlow.SetActive (false);
			BlueGlow.SetActive (false);
			OrangeGlow.SetActive (true);
			blueOrangeTractor();
		}
		// Lock icons are cleared from the unlock flags alone, whichever tractor is selected.
		if (PlayerPrefs.GetString("unLockOrange") == "true")
		{
			orangeLock.SetActive (false);
		}
		if (PlayerPrefs.GetString("unLockBlue") == "true")
		{
			blueLock.SetActive (false);
		}
		if (PlayerPrefs.GetString("unLockGreen") == "true")
		{
			greenLock.SetActive (false);
		}

		if(comingFromNext){
			Menu.SetActive (false);
			Levels.SetActive (true);
			comingFromNext = false;
		}

		// Any "adsShow" value other than "false", including none saved, counts as ads enabled. The
		// same test guards every ad call in this class.
		if (PlayerPrefs.GetString ("adsShow") != "false") {
			AdsManager.Instance.ShowBanner ();
		}

		hidebuttons ();
	}


	/// <summary>
	/// Hides the remove-ads button once "adsShow" is "false", and the unlock-all button once 15 or
	/// more levels are recorded. It never shows them again, so their default visibility comes from
	/// the scene.
	/// </summary>
	void hidebuttons (){
		if (PlayerPrefs.GetString ("adsShow") == "false") {
			removeAdsBtn.SetActive (false);	
		}

		if (PlayerPrefs.GetInt ("levels") >= 15) {
			unlockAllBtn.SetActive (false);
		}
	}
	void Update()
	{
		// Escape toggles the quit dialog, but only while the main menu panel is active; on other
		// panels it does nothing. Opening the dialog calls the ad manager only when ads are
		// enabled, while closing it always calls hideNativeAd.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (Menu.activeInHierarchy) {
				if (quit.activeSelf) {					
					quit.SetActive (false);
					AdsManager.Instance.hideNativeAd ();
				} else if (!quit.activeSelf) {
					quit.SetActive (true);
					if (PlayerPrefs.GetString ("adsShow") != "false") {
						AdsManager.Instance.QuitApplovinHeyzappUnity ();
						AdsManager.Instance.showNativeAds ();
					}
				}
			}
		}
	}
    /// <summary>
    /// Moves from tractor selection to the level list. LsbacktoTs and BackTS both reverse it with
    /// the same two calls.
    /// </summary>
    public void TStoLs()
    {
        tractorSelection.SetActive(false);
        Levels.SetActive(true);
    }
    /// <summary>
    /// Red has no unlock check. Each selection method switches on one tick and one glow, switches
    /// the other three off, and saves the colour.
    /// </summary>
    public void RedTractorSelected()
    {
		greentick.SetActive (false);
		bluetick.SetActive (false);
		orangetick.SetActive (false);
		redtick.SetActive (true);
        GreenGlow.SetActive(false);
        redGlow.SetActive(true);
        BlueGlow.SetActive(false);
        OrangeGlow.SetActive(false);
        PlayerPrefs.SetString ("tractor", "red");

	}
	public void greenTractorSelected()
	{
		// When green is locked, nothing is saved. The video dialog opens and whichTractor records
		// green for grantTractorRew.
		if (PlayerPrefs.GetString ("unLockGreen") == "true") {
			greentick.SetActive (true);
			bluetick.SetActive (false);
			orangetick.SetActive (false);
			redtick.SetActive (false);
			greenLock.SetActive (false);
            GreenGlow.SetActive(true);
            redGlow.SetActive(false);
            BlueGlow.SetActive(false);
            OrangeGlow.SetActive(false);
            PlayerPrefs.SetString ("tractor", "green");
		}
		else {
			
			videoDlg.SetActive (true);
			whichTractor = "Green";
		}
	}


	public void BlueTractorSelected()
	{
		if (PlayerPrefs.GetString ("unLockBlue") == "true") {
			bluetick.SetActive (true);
			greentick.SetActive (false);
			orangetick.SetActive (false);
			redtick.SetActive (false);
			blueLock.SetActive (false);
            GreenGlow.SetActive(false);
            redGlow.SetActive(false);
            BlueGlow.SetActive(true);
            OrangeGlow.SetActive(false);
            PlayerPrefs.SetString ("tractor", "blue");
		}
		else {

			videoDlg.SetActive (true);
			whichTractor = "Blue";

		}
	}

	public void OrangeTractorSelected()
	{
		if (PlayerPrefs.GetString ("unLockOrange") == "true") {
			greentick.SetActive (false);
			bluetick.SetActive (false);
			orangetick.SetActive (true);
			redtick.SetActive (false);
			orangeLock.SetActive (false);
            GreenGlow.SetActive(false);
            redGlow.SetActive(false);
            BlueGlow.SetActive(false);
            OrangeGlow.SetActive(true);
            PlayerPrefs.SetString ("tractor", "orange");
		}
		else {
			
			videoDlg.SetActive (true);
			whichTractor = "Orange";

		}
	}
	/// <summary>
	/// Shows the first carousel page, red and green, with only the right arrow.
	/// </summary>
	public void redGreenTractor()
	{
		redTractor.SetActive (true);
		greenTractor.SetActive (true);
		blueTractor.SetActive (false);
		orangeTractor.SetActive (false);
		rightNBtn.SetActive (true);
		LeftNBtn.SetActive (false);

	}
    /// <summary>
    /// Shows the second page, blue and orange, with only the left arrow.
    /// </summary>
    public void blueOrangeTractor()
    {
        redTractor.SetActive(false);
        greenTractor.SetActive(false);
        blueTractor.SetActive(true);
        orangeTractor.SetActive(true);
        rightNBtn.SetActive(false);
        LeftNBtn.SetActive(true);


	}
	public void LsbacktoTs()
	{
			tractorSelection.SetActive (true);
			Levels.SetActive (false);
	}

	public void watchVideoFtn()
	{
		if (Advertisement.IsReady ()) {
			// The reward is granted only inside the result callback and only for
			// ShowResult.Finished. Skipped or failed results are logged, and the tractor stays
			// locked with the dialog still open.
			Advertisement.Show ("rewardedVideo",new ShowOptions(){resultCallback= (result => {
				Debug.Log(result.ToString());
				if (result == ShowResult.Finished) {
					Debug.Log ("Watched full Video . Result was :: " + result);
					grantTractorRew ();
				} else {
					Debug.Log ("No award given. Result was :: " + result);
				}
			})});
		} 
		else
		{
			Debug.Log ("UnityAD Failed to Fetch");

			// The notice is hidden two seconds later. Invoke finds closeNoVtext by its name string
			// and counts scaled time, so the delay stalls while Time.timeScale is 0.
			novideoText.SetActive (true);
			Invoke ("closeNoVtext", 2f);
		}
	}
	void closeNoVtext()
	{
		novideoText.SetActive (false);
	}
	public void CloseWatchVideoDlg()
	{
		videoDlg.SetActive (false);
	}

	/// <summary>
	/// The unlock flag must be written before the selection call, because that call rechecks it;
	/// otherwise the call would reopen the video dialog instead of selecting. If whichTractor is
	/// still "nothing", nothing unlocks and only the dialog closes.
	/// </summary>
	public void grantTractorRew()
	{
		if (whichTractor == "Green")
		{
			PlayerPrefs.SetString ("unLockGreen", "true");
			greenTractorSelected ();
			}
		else if (whichTractor == "Blue") 
		{
			PlayerPrefs.SetString ("unLockBlue", "true");
			BlueTractorSelected ();
		}
		else if (whichTractor == "Orange") 
		{
			PlayerPrefs.SetString ("unLockOrange", "true");
			OrangeTractorSelected ();
		}
		CloseWatchVideoDlg ();
	}

	/// <summary>
	/// Leaves the main menu for tractor selection. TStoLs then leads on to the level list.
	/// </summary>
	public void Play()
	{
		Menu.SetActive (false);
        tractorSelection.SetActive(true);

    }
    public void BackTS()
    {
        tractorSelection.SetActive(true);
        Levels.SetActive(false);
    }
    public void BackCars()
    {
        Menu.SetActive (true);
        tractorSelection.SetActive(false);
    }

	//************************************************** level selct for different levels

	public void Level1()
	{
		// Each LevelN method sets levelNo to N, swaps the level list for the control selection
		// panel and shows an interstitial unless ads are off. The next Start uses levelNo to hide
		// one lock image.
		levelNo = 1;
		Levels.SetActive (false);
		controlSel.SetActive (true);

		if(PlayerPrefs.GetString ("adsShow") != "false"){
			AdsManager.Instance.ShowInterstitial ();
		}
	}
	public void Level2()
	{
		levelNo = 2;
		Levels.SetActive (false);
		controlSel.SetActive (true);
		if(PlayerPrefs.GetString ("adsShow") != "false"){
			AdsManager.Instance.ShowInterstitial ();
		}
	}
	public void Level3()
	{
		levelNo = 3;
		Levels.SetActive (false);
		controlSel.SetActive (true);
		if(PlayerPrefs.GetString ("adsShow") != "false"){
			AdsManager.Instance.ShowInterstitial ();
		}
	}
	public void Level4()
	{
		levelNo = 4;
		Levels.SetActive (false);
		controlSel.SetActive (true);
		if(PlayerPrefs.GetString ("adsShow") != "false"){
			AdsManager.Instance.ShowInterstitial ();
		}
	}
	public void Level5()
	{
		levelNo = 5;
		Levels.SetActive (false);
		controlSel.SetActive (true);
		if(PlayerPrefs.GetString ("adsShow") != "false"){
			AdsManager.Instance.ShowInterstitial ();
		}
	}
	public void Level6()
	{
		levelNo = 6;
		Levels.SetActive (false);
		controlSel.SetActive (true);
		if(PlayerPrefs.GetString ("adsShow") != "false"){
			AdsManager.Instance.ShowInterstitial ();
		}
	}
	public void Level7()
	{
		levelNo = 7;
		Levels.SetActive (false);
		controlSel.SetActive (true);
		if(PlayerPrefs.GetString ("adsShow") != "false"){
			AdsManager.Instance.ShowInterstitial ();
		}
	}
	public void Level8()
	{
		levelNo = 8;
		Levels.SetActive (false);
		controlSel.SetActive (true);
		if(PlayerPrefs.GetString ("adsShow") != "false"){
			AdsManager.Instance.ShowInterstitial ();
		}
	}
	public void Level9()
	{
		levelNo = 9;
		Levels.SetActive (false);
		controlSel.SetActive (true);
		if(PlayerPrefs.GetString ("adsShow") != "false"){
			AdsManager.Instance.ShowInterstitial ();
		}
	}
	public void Level10()
	{
		levelNo = 10;
		Levels.SetActive (false);
		controlSel.SetActive (true);
		if(PlayerPrefs.GetString ("adsShow") != "false"){
			AdsManager.Instance.ShowInterstitial ();
		}
	}
	public void Level11()
	{
		levelNo = 11;
		Levels.SetActive (false);
		controlSel.SetActive (true);
		if(PlayerPrefs.GetString ("adsShow") != "false"){
			AdsManager.Instance.ShowInterstitial ();
		}
	}
	public void Level12()
	{
		levelNo = 12;
		Levels.SetActive (false);
		controlSel.SetActive (true);
		if(PlayerPrefs.GetString ("adsShow") != "false"){
			AdsManager.Instance.ShowInterstitial ();
		}
	}
	public void Level13()
	{
		levelNo = 13;
		Levels.SetActive (false);
		controlSel.SetActive (true);
		if(PlayerPrefs.GetString ("adsShow") != "false"){
			AdsManager.Instance.ShowInterstitial ();
		}
	}
	public void Level14()
	{
		levelNo = 14;
		Levels.SetActive (false);
		controlSel.SetActive (true);
		if(PlayerPrefs.GetString ("adsShow") != "false"){
			AdsManager.Instance.ShowInterstitial ();
		}
	}
	public void Level15()
	{
		levelNo = 15;
		Levels.SetActive (false);
		controlSel.SetActive (true);
		if(PlayerPrefs.GetString ("adsShow") != "false"){
			AdsManager.Instance.ShowInterstitial ();
		}
	}
	//************************************************* sounds on off *******************
	public void SoundOn()
	{
		// Pauses and mutes all audio and shows s2. SoundOff does the reverse, and Start reads
		// AudioListener.pause back to choose the icon.
		a=1;
		AudioListener.pause = true;

		AudioListener.volume = 0;
		s1.SetActive (false);
		s2.SetActive (true);
	}
	public void SoundOff()
	{
		a=2;
		AudioListener.pause = false;

		AudioListener.volume = 1;
		s1.SetActive (true);
		s2.SetActive (false);

	}
	public void moreLinkGo (){

        // Opens the publisher's store page outside the app.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Developer");
	}
	public void removeADSCall()
	{
		// Only the product ID is passed here. This method changes neither the "adsShow" flag nor
		// the button visibility.
		PurchaseHandler.instance.Purchase("adsremoved");
	}
	public void unlockAllLevelsCall(){
		PurchaseHandler.instance.Purchase("allunlocklevels");
	}
	public void cancelbtn()
	{
		morePanel.SetActive (false);
		Menu.SetActive (true);
		// Restores the banner that more hid, but only when ads are enabled.
		if (PlayerPrefs.GetString ("adsShow") != "false") {
			AdsManager.Instance.ShowBanner ();
		}
	}
	public void more()
	{
		morePanel.SetActive (true);
		Menu.SetActive (false);
		// The banner is hidden without checking "adsShow", unlike the calls that show it.
		AdsManager.Instance.HideBanner ();
	}

	// rate us
	public void rate_us (){
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.tractorsim");
	}
	 //share game link.
	public void shareGamelink (){
		// Passes a title and the game's store link to SocialNetworks.ShareURL.
		SocialNetworks.ShareURL ("Tractor Farming Simulator Game", "https://play.google.com/store/apps/details?id=com.example.tractorsim");
	}
    // main menu quit button for exit the game.
    public void yes()
	{
		// Application.Quit has no effect in the editor.
		Application.Quit ();
	}
	public void no()
	{
		// Closes the quit dialog and hides the native ad, whether or not ads are enabled.
		quit.SetActive (false);
		AdsManager.Instance.hideNativeAd ();
	}

}
