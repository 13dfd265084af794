using UnityEngine;

public class DogAnimation : MonoBehaviour
{
  public GameObject ball;
  // Start is called before the first frame update
  void Start()
  {
    // Stopped at once, moves along the spline at 2 s, shows the ball at 5 s, stops at 10 s.
    Invoke("EndPoint", 0f);
    Invoke("StartPoint", 2f);
    Invoke("EnableBall", 5f);
    Invoke("EndPoint", 10f);
  }

  void StartPoint()
  {
    GetComponent<SWS.splineMove>().enabled = true;
    GetComponent<Animation>().CrossFade("dog");
  }

  void EnableBall()
  {
    ball.SetActive(true);
  }

  void EndPoint()
  {
    GetComponent<SWS.splineMove>().enabled = false;
    GetComponent<Animation>().CrossFade("cat");
  }

  // Update is called once per frame
  void Update()
  {
  }
}
