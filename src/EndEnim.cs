using UnityEngine;

public class EndEnim : MonoBehaviour
{
  public GamePlay gameplay;
  public Transform position;
  public GameObject ExtraPlayer;
  public AudioSource GameComplete;
  // Start is called before the first frame update
  void Start()
  {
    // Runs on enable: controls stop, the car jumps to the end spot, and the level completes 4 s
    // later.
    gameplay.CancelControls();
    gameplay.SelectedCar.transform.position = position.position;
    ExtraPlayer.GetComponent<Animator>().SetBool("c",true);
    GameComplete.Play();
    Invoke("EnablePlayer",0.4f);
    Invoke("LevelComplete",4f);
  }

  public void EnablePlayer()
  {

  }
  public void LevelComplete()
  {
    gameplay.LevelComplete();
  }

  // Update is called once per frame
  void Update()
  {
  }
}
