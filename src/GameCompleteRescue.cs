using UnityEngine;

public class GameCompleteRescue : MonoBehaviour
{
    public GamePlay gameplay;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// The first player entry completes the level and turns the trigger off, so re-entering does
    /// not.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            gameplay.LevelComplete();       
            GetComponent<Collider>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
