using UnityEngine;

public class GameCompleteRescue : MonoBehaviour
{
    public GamePlay gameplay;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Fires on every player entry, so re-entering calls LevelComplete again.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            gameplay.LevelComplete();       
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
