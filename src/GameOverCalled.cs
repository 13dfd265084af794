using UnityEngine;

public class GameOverCalled : MonoBehaviour
{
    public GamePlay std;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            // Game over is reported before the player is deactivated, so it runs while the player
            // still exists.
            std.GameOver();
            GameObject.FindWithTag("Player").SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
