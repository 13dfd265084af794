using UnityEngine;

public class CNJoystickMovement : MonoBehaviour {
  public CNJoystick joystick;
  public float hor;
  public float ver;
	// Use this for initialization
	void Start () {
    hor = 0;
    ver = 0;

  }
	
	// Update is called once per frame
	void Update () {
    hor = joystick.GetAxis("Horizontal");
    ver = joystick.GetAxis("Vertical");

    // Walk animates only under a parent named "Gangster1".
    if (transform.parent.name == "Gangster1")
    {
      // Any push of the joystick, in any direction, walks.
      if (hor != 0 || ver != 0)
      {
        GetComponent<Animator>().SetBool("Walk", true);
      }
      else
      {
        GetComponent<Animator>().SetBool("Walk", false);
      }
    }
    else
    {
      GetComponent<Animator>().SetBool("Walk", false);
    }
  }
}
