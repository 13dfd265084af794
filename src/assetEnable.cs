/*
 * Sits on the player character and drives per-level props chosen by the saved "LevelNo"
 * preference, which indexes Assets and AssetPositions, so both need an entry at that index.
 * EnableBall spawns a held copy and sets the static BallChecker, which orangescript.Release
 * clears. Collisions either end the game through gameplay or briefly pin the body's height.
 */
using UnityEngine;

public class assetEnable : MonoBehaviour
{
    public GameObject[] Assets;
    public GameObject[] Gifts;
    public Transform[] AssetPositions;
    public GameObject WaterParticles;
    public Transform Parent;
    public GameObject HeldBall;
    public GamePlay gameplay;
    /// <summary>
    /// Static, so it is shared by every instance and reset by whichever Start runs.
    /// </summary>
    public static bool BallChecker;

	// Use this for initialization
	void Start ()
    {
        BallChecker = false;
	}

    public void EnableAsset()
    {
     
        // PlayerPrefs.GetInt returns 0 when "LevelNo" was never saved, so the first entry is used
        // then.
        Assets[PlayerPrefs.GetInt("LevelNo")].SetActive(true);
    }

    public void EnableBall()
    {
        // Spawns a copy of the level's asset at its matching AssetPositions slot. HeldBall keeps
        // only the newest copy, which throwball later releases.
        HeldBall = Instantiate(Assets[PlayerPrefs.GetInt("LevelNo")], AssetPositions[PlayerPrefs.GetInt("LevelNo")].position, AssetPositions[PlayerPrefs.GetInt("LevelNo")].rotation);
        HeldBall.GetComponent<BallScript>().handbone = this.gameObject.transform;
        // Parenting makes the copy follow Parent until it is released.
        HeldBall.transform.parent = Parent;
       
        BallChecker = true;
    }

    public void DisAbleAsset()
    {
        Assets[PlayerPrefs.GetInt("LevelNo")].SetActive(false);
    }

    public void GiftEnable(int no)
    {
        Gifts[no].SetActive(true);
    }

    public void GiftDisable(int no)
    {
        Gifts[no].SetActive(false);
    }

    public void WaterParticlesEnable()
    {
        WaterParticles.SetActive(true);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Principal")
        {
            gameplay.GameOver(); 
        }

        if (collision.gameObject.tag == "O1")
        {
            // Freezes vertical movement as well as rotation for one second, after which
            // DefreezeRotation goes back to freezing rotation only.
            this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
            Invoke("DefreezeRotation", 1f);
            // Each "O1" hit adds one to the count, even during the one-second freeze.
            GetComponent<HealthDecrese>().count++; 
        }
    }

    void DefreezeRotation()
    {
        this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
    }

	// Update is called once per frame
	void Update ()
    {
		
	}
}
