/*
 * Whichever instance updates first after ClpCheck is set clears the shared flag and plays Clap for
 * one second.
 */
using UnityEngine;

public class ClapChildren : MonoBehaviour
{
  public static bool ClpCheck;
  void Start()
  {

  }

  public void DisAblecheck()
  {
    GetComponent<Animator>().SetBool("Clap", false);
  }

  // Update is called once per frame
  void Update()
  {
    if(ClpCheck == true)
    {
      ClpCheck = false;
      GetComponent<Animator>().SetBool("Clap", true);
      Invoke("DisAblecheck", 1.0f);
    }
  }
}
