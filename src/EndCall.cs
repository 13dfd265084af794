using UnityEngine;

public class EndCall : MonoBehaviour
{
  public GamePlay gameplay;
  public GameObject endenim;
  public GameObject DisAbleEnd;
  // Start is called before the first frame update
  void Start()
  {

  }
  private void OnTriggerEnter(Collider other)
  {
    if(other.gameObject.tag == "Finish")
    {
      // Collider off first so another Finish contact cannot restart the ending.
      GetComponent<Collider>().enabled = false;
      DisAbleEnd.SetActive(false);
      gameplay.CancelControls();
      gameplay.SelectedCar.SetActive(false);
      endenim.SetActive(true);
      // The ending plays for 4 s before the camera returns.
      Invoke("LevelComplete",4f);
    }
  }

  public void LevelComplete()
  {
    endenim.SetActive(false);
    gameplay.Camera.SetActive(true);
    gameplay.LevelComplete();
  }

  // Update is called once per frame
  void Update()
  {
  }
}
