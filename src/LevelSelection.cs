/*
 * Runs a level-select screen. On start it seeds PlayerPrefs defaults, shows a lock icon over each
 * level past the saved "CurrentLevel", and shows only the screen stored in "LevelNo". UI buttons
 * call the public methods: LevelClick swaps the visible screen, and PlayClick and BackClick load a
 * scene asynchronously while a slider and a text show progress. WatchVideo tries a Unity rewarded
 * ad and falls back to Vungle when none is ready.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LevelSelection : MonoBehaviour 
{
    public GameObject[] Locks;
    public GameObject[] LevelScreens;
    public GameObject Loading;
    public GameObject LevelLcocked;
    public int TotalLevels;
    public Text SpriteText;
    public Slider SlideValue;
	// Use this for initialization
	void Start () 
    {
        Loading.SetActive(false);
        LevelLcocked.SetActive(false);
        PlayerPrefs.SetInt("TotalLevels",TotalLevels);
        if (!PlayerPrefs.HasKey("LevelNo"))
        {
            PlayerPrefs.SetInt("LevelNo",0);                    
        }
        if (!PlayerPrefs.HasKey("CurrentLevel"))
        {
            PlayerPrefs.SetInt("CurrentLevel", 0);
        } 
        for (int i = 0; i < LevelScreens.Length; i++)
        {
            LevelScreens[i].SetActive(false);
        }
        for (int i = 0; i < Locks.Length; i++)
        {
            // Locks with an index above CurrentLevel are shown. For example, CurrentLevel 2 leaves
            // indices 0 to 2 open and locks index 3 onward.
            if (i>PlayerPrefs.GetInt("CurrentLevel"))
            {
                Locks[i].SetActive(true);
            }
            else
            {
                Locks[i].SetActive(false);
            }
        }
        // LevelNo must be a valid index into LevelScreens, or this line throws.
        LevelScreens[PlayerPrefs.GetInt("LevelNo")].SetActive(true);
	}
    public void WatchVideo()
    {
        Debug.Log("Watch Video is called");
        ShowUnityRewardedAd();
    }
    void ShowVungleRewardedAd()
    {        
        if(Vungle.isAdvertAvailable())
        {
            Vungle.playAd(true, "TestTag", 6);
            // The flag is set as soon as the ad is requested, before anything is known about how
            // it ends.
            InitializeVungle.rewardedAd=true;
        }
    }
    void ShowUnityRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // HandleShowResult runs when the Unity ad closes.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            ShowVungleRewardedAd();           
        }                     
    }
    void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			// Only a finished view adds the 50 coins. GetInt returns 0 when "Coins" was never set.
			PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 50);
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
    }
    public void LevelClick(int no)
    {
        // Stored so that Start reopens this same screen next time. It must index into
        // LevelScreens.
        PlayerPrefs.SetInt("LevelNo",no);
        for (int i = 0; i < LevelScreens.Length; i++)
        {
            LevelScreens[i].SetActive(false);
        }
        LevelScreens[PlayerPrefs.GetInt("LevelNo")].SetActive(true);
    }
    public void PlayClick()
    {
        Loading.SetActive(true);
        StartCoroutine(LoadAsyncValue("GamePlay"));        
    }
    public void LockClick()
    {
        LevelLcocked.SetActive(true);
        // SetLock is invoked by name and hides the locked message after one second.
        Invoke("SetLock",1f);
    }
    public void SetLock()
    {
        LevelLcocked.SetActive(false);
    }
    public void UnlockAll()
    {
        GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall("thispremium_pack");
    }
    public void BackClick()
    {
        Loading.SetActive(true);
        StartCoroutine(LoadAsyncValue("MainMenu"));        
    }
    IEnumerator  LoadAsyncValue(string main)
    {
        AsyncOperation  operation = SceneManager.LoadSceneAsync(main);
        while (!operation.isDone)
        {
            // Load progress stays at 0.9 until the scene activates, so dividing by 0.9 maps it to
            // 0 to 1. For example, 0.45 becomes 0.5 and is shown as 50.
            float progress = Mathf.Clamp01((operation.progress ) / .9f);
            SlideValue.value = progress;            
            int val=(int)(progress * 100);            
            SpriteText.text = val.ToString();
            yield return null;
        }
    }
	// Update is called once per frame
	void Update () 
    {
		
	}
}
