/*
 * Initializes the Vungle SDK, keeps this object across scene loads and turns finished ads into
 * rewards using static flags set by GamePlay.
 */
using UnityEngine;

public class InitializeVungle : MonoBehaviour
{
	public static bool simpleAd = false;
	public static bool rewardedAd = false;


    void Start()
    {
		DontDestroyOnLoad (gameObject);
	 	// This is the initial call to the Publisher SDK.
		Vungle.init ("YOUR_VUNGLE_APP_ID", "iosKey", "vungleTest");


	}
	void OnEnable()
	{
		Vungle.onAdStartedEvent += onAdStartedEvent;
		Vungle.onAdFinishedEvent += onAdFinishedEvent;
		Vungle.adPlayableEvent += adPlayableEvent;
	}

	void OnDisable()
	{
		Vungle.onAdStartedEvent -= onAdStartedEvent;
		Vungle.onAdFinishedEvent -= onAdFinishedEvent;
		Vungle.adPlayableEvent -= adPlayableEvent;
	}

	void onAdStartedEvent()
	{
		Debug.Log ("onAdStartedEvent");

	}

	/// <summary>
	/// A completed rewarded view skips the level, restores time or, with neither flag set, adds 50
	/// coins, reaching GamePlay through SendMessage on the object named GamePlay. An incomplete
	/// rewarded skip brings the failed screen back. Both ad flags are cleared after every ad.
	/// </summary>
	void onAdFinishedEvent(AdFinishedEventArgs arg)
	{
		if (arg.IsCompletedView) {
			if(rewardedAd){
				
				if (GamePlay.fail) {
					
					GameObject.Find ("GamePlay").SendMessage ("SkipLevel");
					GamePlay.fail = false;

				} else if (GamePlay.timesof) {

					GameObject.Find ("GamePlay").SendMessage ("ResumeLevel");
					GamePlay.timesof = false;
				} else {
					PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 50);
				}

			}
			if(simpleAd){
				Debug.Log("It was a simple Ad");
			}
		} else if (rewardedAd && GamePlay.fail) {
			// The level was not skipped, so the failed screen comes back.
			GameObject.Find ("GamePlay").SendMessage ("GameOver");
		}
		simpleAd = false;
		rewardedAd = false;
		Debug.Log("onAdFinishedEvent. watched: " + arg.TimeWatched + ", length: " + arg.TotalDuration + ", isCompletedView: " + arg.IsCompletedView);
		
	}
	void adPlayableEvent(bool playable)
	{
		Debug.Log ("adPlayableEvent: "+playable);
	}
	void Update () {
	
	}
}
