/*
 * When the player enters this trigger, the level completes at once and the player is found by tag
 * and deactivated half a second later.
 */
using UnityEngine;

public class FinalDestination : MonoBehaviour
{
    public GamePlay gameplay;

    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            // LevelComplete on the next line runs before Off.
            Invoke("Off", 0.5f);
            gameplay.LevelComplete();
        }
    }
    void Off()
    {
        GameObject.FindWithTag("Player").SetActive(false);

    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
