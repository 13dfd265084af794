/*
 * Runs one gameplay scene: it reads the chosen level from PlayerPrefs, keeps only that level's map
 * and character, plays an intro animation, then after eight seconds enables the controls the level
 * asks for. Update counts the timer down and refreshes the level's HUD counters, while UI buttons
 * drive attacks, pause, replay and level changes that reload the scene. Progress and coins live in
 * PlayerPrefs keys such as LevelNo, CurrentLevel and Coins. Skipping a level or buying time goes
 * through a rewarded ad, with the static fail and timesof flags telling the ad callbacks here and
 * in InitializeVungle which reward to give.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GamePlay : MonoBehaviour
{
    /// <summary>
    /// Set before a skip-level ad and cleared once the skip is granted; HandleShowResult and
    /// InitializeVungle read it to pick the reward and to decide whether the failed screen must
    /// come back.
    /// </summary>
    public static bool fail=false;
    public GameObject [] Cars;
    public int carNo;
	public int LevelNo;
    public bool RescueCheck;
    public bool Timer;
    public Text time;
    public GameObject Camera;
	public GameObject CNJoyStick;
	public GameObject FightControl;
	public GameObject FlightControl2;
	public GameObject PianoButton;
	public Text PaperLeft;
	public Text PaperCollidedWithPrincipal;
	public GameObject PaperLefts;
	public GameObject PaperCollidedWithPrincipals;
	public Text coin;
	public SelectedLevelInfo[] LevelsInfo;
	public SelectedLevelInfo LevelInfo;
	public GameObject[] Levels;
	public GameObject SelectedLevel;
	public GameObject[] Stars;
	public GameObject SelectedCar;
	/// <summary>
	/// Seconds left in the level, loaded from the level's Time and shown as mm:ss by SetTimer.
	/// </summary>
	public float timer;
	public GameObject Times;
	/// <summary>
	/// Same role as fail, but for the extra-time reward offered on the time-up screen.
	/// </summary>
	public static bool timesof;
	public int coins;
	public GameObject FailedScreen;
	public GameObject PauseScreen;
	public GameObject TimesUpScreen;
	public GameObject LevelCompleteScreen;
	public GameObject Loading;
	public GameObject RateUS;
	public GameObject LevelHelp;
	public GameObject CarControl;
	public GameObject FlightControl;
	/// <summary>
	/// LevelNo must be read first because SelectCar and LevelModeSelect destroy every car and level
	/// object except the one at that index; the character is then hidden while the level's starting
	/// animation plays for eight seconds.
	/// </summary>
	void Start()
	{
		carNo = PlayerPrefs.GetInt ("Car");
		LevelNo = PlayerPrefs.GetInt ("LevelNo");
		Debug.Log ("LevelNo "+ LevelNo);

		CNJoyStick.SetActive (false);
		FightControl.SetActive (false);
		FlightControl2.SetActive (false);

		SelectCar();
		CancelControls ();
	    LevelHelp.SetActive (true);
		Camera.SetActive (false);
		LevelModeSelect();
		SetTimer();
		Debug.Log("Level No"+LevelNo );
		LevelsInfo [LevelNo].StartingEnim.SetActive (true);
		SelectedCar.SetActive (false);
		Invoke ("AfterStartEnim", 8);

	}
	/// <summary>
	/// Runs once the intro is over: resets the shared ad flags, hides the end screens and turns on
	/// each control set whose flag the level info sets; the flags are checked independently, so a
	/// level may get several. Flying levels above index 7 use the second flight control. Repeating
	/// SelectCar, LevelModeSelect and SetTimer puts the character back at the spawn and refills the
	/// timer from the level's Time before counting starts.
	/// </summary>
	void AfterStartEnim(){
		RescueCheck = false;
		LevelInfo.StartingEnim.SetActive (false);
		LevelHelp.SetActive (false);
		FightControl.SetActive (true);
		CancelParticles ();
		coin.text = PlayerPrefs.GetInt ("Coins").ToString ();
		GamePlay.fail = false;
		GamePlay.timesof = false;
		RateUS.SetActive (false);
		StartScreen ();
		if (LevelInfo.CarControl) {
			CarControl.SetActive (true);
		}
		if (LevelInfo.FlyingContol) {
			if (LevelNo > 7) {
				FlightControl2.SetActive (true);
			} else {
				FlightControl.SetActive (true);
			}
			CNJoyStick.SetActive (true);
		}
		if (LevelInfo.SimpleContol) {
			Camera.SetActive (true);
			CNJoyStick.SetActive (true);
		}
		SelectCar();
		LevelModeSelect();
		SetTimer();
		Timer = true;
		SimpleConversion ();

	}
	public void CancelControls(){
		CarControl.SetActive (false);
		FlightControl.SetActive (false);
		FlightControl2.SetActive (false);
		CNJoyStick.SetActive (false);
		Camera.SetActive (false);
		FightControl.SetActive (false);
	}
	public void StartScreen(){
		Loading.SetActive (false);
		FailedScreen.SetActive (false);
		TimesUpScreen.SetActive (false);
		LevelCompleteScreen.SetActive (false);
		PauseScreen.SetActive (false);
	}
	public void FlightConversion(){
		SelectedCar.GetComponent<Animator> ().SetBool ("Flying", true);
		FightControl.SetActive (false);
	}
	public void ThrowBall(){
		SelectedCar.GetComponent<HeroCtrl> ().ThrowEnable ();
		Invoke ("DisAbleThrowBall", 1);
	}
	public void DisAbleThrowBall(){
		SelectedCar.GetComponent<HeroCtrl> ().ThrowDisable ();
	}
	public void SimpleConversion(){
		FightControl.SetActive (true);
	}
	/// <summary>
	/// Keeps Levels[LevelNo] and destroys every other entry, then applies that level's settings;
	/// e.g. with LevelNo 2 and five levels, entries 0, 1, 3 and 4 are destroyed.
	/// </summary>
	public void LevelModeSelect(){

		for (int i = 0; i < Levels.Length; i++) {
			if (i == LevelNo) {
				SelectedLevel = Levels [i];
			} else {
				Destroy (Levels [i]);
			}
		}
		SelectedLevel.SetActive (true);
		SetLevelProperties ();
	}

	/// <summary>
	/// Moves the character to the level's spawn transform and reloads timer from the level's Time,
	/// so calling it again resets the countdown.
	/// </summary>
	public void SetLevelProperties(){
		
		LevelInfo = LevelsInfo [LevelNo];
		SelectedCar.transform.position = LevelInfo.position.position;
		SelectedCar.transform.rotation = LevelInfo.position.rotation;
		timer = LevelInfo.Time;

	}
	void DeActivePlayer(){
		SelectedCar.SetActive (true);

	}

	void ActiveParticles(){

	}


   void CancelParticles(){
	}
	/// <summary>
	/// Hides the character, then a timed sequence runs: ActiveParticles at 1 s, DeActivePlayer
	/// (which sets the character active again) at 2 s and CancelParticles at 3 s.
	/// </summary>
	public void OkClick(){
		Timer = true;
		SelectedCar.SetActive (false);
		Invoke ("ActiveParticles", 1);
		Invoke ("DeActivePlayer", 2);
		Invoke ("CancelParticles", 3);
	}
	/// <summary>
	/// While Timer is set, SetTimer counts down every frame. Which counters update depends on the
	/// level kind; e.g. with TotalPaper 10 and LevelBall.count 3 the remaining-paper text reads "7
	/// / 10".
	/// </summary>
	void Update()
	{
	   if(Timer)
		   SetTimer();

		if (LevelInfo.FreezePosition) {
			PaperCollidedWithPrincipal.text = PrincipalMoveMent.count.ToString()+" / " + LevelInfo.PaperRequiredCollision.ToString();
			PaperLeft.text = (LevelInfo.TotalPaper - LevelBall.count).ToString () + " / " + LevelInfo.TotalPaper.ToString();
		}
		// On hit levels the two texts swap roles: PaperLeft shows CarBroken.count against the
		// required count.
		if (LevelInfo.hit) {
			PaperLeft.text = CarBroken.count.ToString()+" / " + LevelInfo.PaperRequiredCollision.ToString();
			PaperCollidedWithPrincipal.text = (LevelInfo.TotalPaper - LevelBall.count).ToString () + " / " + LevelInfo.TotalPaper.ToString();
		}

		if (LevelInfo.orangeFight) {

			PaperCollidedWithPrincipal.text = (LevelInfo.TotalPaper - LevelBall.count).ToString () + " / " + LevelInfo.TotalPaper.ToString();
		}
	}
    /// <summary>
    /// LevelNo only advances when CurrentLevel is already ahead of it; e.g. LevelNo 3 with
    /// CurrentLevel 4 gives LevelNo 4 before the scene reloads.
    /// </summary>
    public void NextCLick()
    {
		if (PlayerPrefs.GetInt ("CurrentLevel") > PlayerPrefs.GetInt ("LevelNo")) {
			PlayerPrefs.SetInt ("LevelNo", PlayerPrefs.GetInt ("LevelNo") + 1);
		}
		Loading.SetActive (true);
		Application.LoadLevel ("GamePlay");
    }
	/// <summary>
	/// The failed screen is hidden while the ad plays and comes back through GameOver if the ad is
	/// not completed or none is available.
	/// </summary>
	public void SkipLevelCLick(){
		fail = true;
		FailedScreen.SetActive (false);
		ShowUnityRewardedAd ();
	}
	/// <summary>
	/// Reached after a completed rewarded ad. CurrentLevel rises by one unless it is already the
	/// last index (TotalLevels - 1), then LevelNo follows it as in NextCLick before the scene
	/// reloads.
	/// </summary>
	public void SkipLevel(){
		if (PlayerPrefs.GetInt ("CurrentLevel") >= PlayerPrefs.GetInt ("TotalLevels")-1) {
			PlayerPrefs.SetInt ("CurrentLevel", PlayerPrefs.GetInt ("CurrentLevel"));

		} else {
			PlayerPrefs.SetInt ("CurrentLevel", PlayerPrefs.GetInt ("CurrentLevel") + 1);

		}
		if (PlayerPrefs.GetInt ("CurrentLevel") > PlayerPrefs.GetInt ("LevelNo")) {
			PlayerPrefs.SetInt ("LevelNo", PlayerPrefs.GetInt ("LevelNo") + 1);
		}
		Application.LoadLevel ("GamePlay");
	}
	/// <summary>
	/// Unlocks the next level only when this is the furthest level reached and not the last: e.g.
	/// TotalLevels 10, CurrentLevel 3, LevelNo 3 gives CurrentLevel 4, while replaying LevelNo 1
	/// leaves it at 3. The rate prompt is considered only from index 4 on.
	/// </summary>
	public void LevelComplete()
    {
		Camera.SetActive (true);
		Timer = false;
		if (LevelNo > 3) {
			RateImage ();
		}
		if (PlayerPrefs.GetInt ("CurrentLevel") < PlayerPrefs.GetInt ("TotalLevels")-1 && PlayerPrefs.GetInt ("LevelNo") >= PlayerPrefs.GetInt ("CurrentLevel")) {
			PlayerPrefs.SetInt ("CurrentLevel", PlayerPrefs.GetInt ("CurrentLevel") + 1);

		} else {
			PlayerPrefs.SetInt ("CurrentLevel", PlayerPrefs.GetInt ("CurrentLevel"));

		}
		LevelCompleteScreen.SetActive (true);
      
        ShowStar();
    }
	public void ShowStar(){
		// Every completion, replays included, adds 400 coins.
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 400);
		coin.text = PlayerPrefs.GetInt ("Coins").ToString ();



	}
    public void GameOver()
    {
		Timer = false;
		FailedScreen.SetActive(true);
    }
    public void TimesUp()
    {
		Timer = false;
		TimesUpScreen.SetActive(true);
    }
    /// <summary>
    /// Keeps Cars[LevelNo] as the character, indexed by level rather than carNo, and destroys the
    /// rest. Freeze levels lock every position and rotation axis so the character stays in place;
    /// orangeFight levels turn on HealthDecrese for the health bar.
    /// </summary>
    public void SelectCar()
    {
		for (int i = 0; i < Cars.Length; i++) {

			if (i == LevelNo) {
				SelectedCar = Cars [i];
			} else {
				Destroy (Cars [i]);
			}
		}
		SelectedCar.SetActive(true);
		if (LevelInfo.FreezePosition) {
			SelectedCar.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			SelectedCar.GetComponent<HeroCtrl> ().ChangeAnimatorRunTime ();
			SelectedCar.GetComponent<HeroCtrl> ().CheckRotationLimit = true;
			PaperLefts.SetActive (true);
			PaperCollidedWithPrincipals.SetActive (true);
		}
		if (LevelInfo.hit) {
			PaperLefts.SetActive (true);
			PaperCollidedWithPrincipals.SetActive (true);
		}
		if (LevelInfo.orangeFight) {
			SelectedCar.GetComponent<HealthDecrese> ().enabled = true;
			PaperCollidedWithPrincipals.SetActive (true);
		}
    }
	/// <summary>
	/// Audio is muted only when the Sound preference is 0; Resume, Replay and Main Menu restore
	/// volume under the same check.
	/// </summary>
	public void PauseClick(){
		Timer = false;
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			AudioListener.volume = 0;
		}
		PauseScreen.SetActive (true);
	}
	public void ReplayClick(){
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			AudioListener.volume = 1;
		}
		Timer = false;
		Loading.SetActive (true);
		Application.LoadLevel ("GamePlay");
	}
	public void BoosterPressed(){
	}
	public void BoosterReleased(){
	}
	public void MainMenuClick(){
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			AudioListener.volume = 1;
		}
		Loading.SetActive (true);
		Application.LoadLevel ("MainMenu");
	}
	public void ResumeClick(){
		Timer = true;
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			AudioListener.volume = 1;
		}
		Debug.Log ("Pause Click is enabled");
		PauseScreen.SetActive (false);
	}
	/// <summary>
	/// Stops every AudioSource found in the scene before showing the piano button; GameClearClick
	/// then hides it and completes the level.
	/// </summary>
	public void EnableButtonScren(){
		AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource audioS in allAudioSources) {
			audioS.Stop();
		}

		PianoButton.SetActive (true);
	}
	public void GameClearClick(){
		PianoButton.SetActive (false);
		LevelComplete ();
	}
	public void ReduceScale(){
		
	}
//................Rate US......
public void RateImage(){


	// Shown only while the RateUs preference is 0; RateUsClick stores 1 there.
	if (PlayerPrefs.GetInt ("RateUs") == 0) {
		RateUS.SetActive (true);
	} else {
		RateUS.SetActive (false);
	}
}

	public void LaterClick(){

		RateUS.SetActive (false);
	}

	public void RateUsClick(){
		PlayerPrefs.SetInt ("RateUs", 1);

		Application.OpenURL("market://details?id=" + Application.bundleIdentifier);

		Invoke ("LaterClick", 0.5f);
	}

	
	/// <summary>
	/// A completed ad in this flow calls ResumeLevel.
	/// </summary>
	public void LevelResumeClick(){
		timesof = true;
		ShowUnityRewardedAd ();
    }
	public void PunchClick(){
		// Random.Range with ints excludes the upper bound, so Rand is 0 to 9: values 6 to 9 (four
		// in ten) play Punch1, the rest Punch2. CancelPunch clears both a second later.
		int Rand = Random.Range(0,10);
		if (Rand > 5) {
			SelectedCar.GetComponent<Animator> ().SetBool ("Punch1", true);
			Invoke ("CancelPunch", 1);
		} else {
			SelectedCar.GetComponent<Animator> ().SetBool ("Punch2", true);
			Invoke ("CancelPunch", 1);
		}
	}
	 
	 
	public void KickClick(){
		
		SelectedCar.GetComponent<Animator> ().SetBool ("Kick", true);
		Invoke ("CancelKick", 1);
	}
	void CancelKick(){
		SelectedCar.GetComponent<Animator> ().SetBool ("Kick", false);
	}
    public void EnablePlayer(){
      

    }
	public void ComboKickClick(){
		SelectedCar.GetComponent<Animator> ().SetBool ("ComboKick", true);
		Invoke ("CancelComboKick", 1);
	}
	/// <summary>
	/// Enables the character's hit collider for half a second.
	/// </summary>
	public void HitButtonClick(){
		SelectedCar.GetComponent<HeroCtrl> ().HitCollider ();
		Invoke ("HitButtonDisable", 0.5f);
	}
	void HitButtonDisable(){
		SelectedCar.GetComponent<HeroCtrl> ().HitColliderfalse ();
	}
	void CancelComboKick(){
		SelectedCar.GetComponent<Animator> ().SetBool ("ComboKick", false);
	}
	void CancelPunch(){
		SelectedCar.GetComponent<Animator> ().SetBool ("Punch1", false);
		SelectedCar.GetComponent<Animator> ().SetBool ("Punch2", false);
	}
	/// <summary>
	/// Reward for a completed extra-time ad: 50 seconds and full volume, with the time-up screen
	/// hidden.
	/// </summary>
	public void ResumeLevel(){
		Timer = true;
		timer = 50;
		AudioListener.volume = 1;
		TimesUpScreen.SetActive (false);
	}
	/// <summary>
	/// Fallback when no Unity ad is ready. Setting InitializeVungle.rewardedAd lets its finish
	/// event grant the reward; with no Vungle ad either, a pending skip returns to the failed
	/// screen while an extra-time request leaves the time-up screen up.
	/// </summary>
	private void ShowVungleRewardedAd()
	{
		if (Vungle.isAdvertAvailable()) {
			Vungle.playAd(true,"TestTag",6);
			InitializeVungle.rewardedAd = true;
			
		} else if (fail) {
			// No ad to skip with, so the failed screen comes back.
			GameOver ();
		}
	}
	/// <summary>
	/// Prefers a Unity Ads rewarded video whose result goes to HandleShowResult, otherwise tries
	/// Vungle.
	/// </summary>
	private void ShowUnityRewardedAd ()
	{
		if (Advertisement.IsReady ("rewardedVideo")) {
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
		} else {
			ShowVungleRewardedAd ();
		}
	}
	/// <summary>
	/// Only a finished ad grants a reward; clearing fail after SkipLevel stops the check below from
	/// showing the failed screen. A skipped or failed ad leaves fail set, so GameOver shows that
	/// screen again, while timesof stays set and the time-up screen stays up.
	/// </summary>
	private void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			if(fail){
				SkipLevel ();
				fail = false;
			}
			else if(timesof){
				ResumeLevel ();
				timesof = false;
			}
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
		// fail is still set when the level was not skipped, so the failed screen comes back.
		if (fail) {
			GameOver ();
		}
	}
	/// <summary>
	/// Same per-frame decrement as SetTimer, without the display or time-up check.
	/// </summary>
	public void ReduceScaler(){
			timer -= Time.deltaTime;
						 
	}


    /// <summary>
    /// Subtracts one frame's time and formats mm:ss with two digits each; e.g. 125.4 s gives min 2,
    /// sec 5, "02:05". Casting truncates toward zero, so -0.3 still shows "00:00"; only at -1 s or
    /// below is sec negative and TimesUp fires, e.g. -1.2 gives sec -1.
    /// </summary>
    public void SetTimer()
    {
		 timer -= Time.deltaTime;
		int min = (int)timer / 60;
		int sec = (int)(timer % 60);
		if (min <= 0 && sec < 0) {

			TimesUp ();

		} else {
			string mins;
			string secs;
			if (min >= 10)
				mins = min.ToString ();
			else
				mins = "0" + min.ToString ();

			if (sec >= 10)
				secs = sec.ToString ();
			else
				secs = "0" + sec.ToString ();
			time.text = mins + ":" + secs;
		}
    }
	
}
