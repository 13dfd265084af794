/*
 * While the player stays in this trigger and LevelCollision.Collider is true, it plays the sound,
 * sets the static GameOver flag, stops the Animator and schedules LevelFail.
 */
using UnityEngine;

public class coneCollisionDetection : MonoBehaviour
{
    public float yangle;
    public float MinAngle;
    public float MaxAngle;
    public AudioSource sound1;
    public GamePlay gameplay;
    public static bool GameOver;

	void Start ()
    {
        sound1 = GameObject.FindWithTag("P6").GetComponent<AudioSource>();
        GameOver = false;
	}

   

    void OnTriggerStay(Collider other)
    {
        Debug.Log("Trigger is being detected");
        if (other.gameObject.tag == "Player" && LevelCollision.Collider)
        {

            if (!sound1.isPlaying)
            {
                sound1.Play();
            }
            
            GameOver = true;
            GetComponent<Animator>().enabled = false;
            // Each stay step cancels and restarts the one-second timer. LevelFail therefore runs
            // one second after the last stay call.
            CancelInvoke();
            Invoke("LevelFail",1f);
        }
    }

    public void LevelFail()
    {
        sound1.Stop();
        gameplay.GameOver();
    }
	
	// Update is called once per frame
	void Update ()
    {
	}
}
