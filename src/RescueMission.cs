/*
 * When an object tagged Finish enters the trigger, this activates the next object and a short
 * animation and swaps the disabled and enabled player objects. It also moves the player's car to
 * Position with its velocity zeroed. Two seconds later the animation is hidden and this object
 * destroys itself.
 */
using UnityEngine;

public class RescueMission : MonoBehaviour
{
    public GameObject EnablePlayer, DisablePlayer;
    public Transform Position;
    public GamePlay gameplay;
    public GameObject midEnim;
    public GameObject NextObj;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Finish")
        {
            NextObj.SetActive(true);
            midEnim.SetActive(true);
            DisablePlayer.SetActive(false);
            EnablePlayer.SetActive(true);
            gameplay.SelectedCar.transform.position = Position.position;
            // Zeroing velocity keeps the car's earlier motion from carrying it away from the spot
            // it was moved to.
            gameplay.SelectedCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
            Invoke("DisAbleEnim",2f);
        }
    }

    private void DisAbleEnim()
    {
        midEnim.SetActive(false);
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
