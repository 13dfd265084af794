using UnityEngine;
using UnityEngine.UI;

public class CoinCollector : MonoBehaviour
{
    public Text coins;
    public AudioSource audioSource;
    public GamePlay gamePlay;
    // Start is called before the first frame update
    void Start()
    {
        // Also spins 2 degrees in Start, before the first Update.
        transform.Rotate(0, 0, 2f);
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
           // Adds 5 to the saved total; a missing "Coins" key reads as 0.
           PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 5);
            coins.text = PlayerPrefs.GetInt("Coins").ToString();
            audioSource.Play();
            // Deactivating stops rotation and further triggers, so each coin pays once.
            gameObject.SetActive(false);
   
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 0, 2f);
    }
}
