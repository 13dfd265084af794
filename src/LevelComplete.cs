/*
 * When an object tagged Player enters the trigger, this stops input, hides the player's car and
 * particles, and shows the end animation. After 10 s it hides the animation and reports
 * completion.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour
{
    public GameObject EndEnim;
    public GamePlay gameplay;
    public GameObject Particles;
    // Start is called before the first frame update
    void Start()
    {
        // The end animation starts hidden, so it appears only once the trigger fires.
        EndEnim.SetActive(false);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            gameplay.CancelControls();
            gameplay.SelectedCar.SetActive(false);
            EndEnim.SetActive(true);
            Particles.SetActive(false);
            Invoke("StopCanvas",10f);
        }
    }

    public void StopCanvas()
    {
        EndEnim.SetActive(false);
        gameplay.LevelComplete();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
