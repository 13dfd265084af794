/*
 * Button handlers that switch the Active flag on the Box object's DoorOpen component, or hide this
 * button's own object.
 */
using UnityEngine;

public class DisAbleButton : MonoBehaviour
{
  public GameObject Box;
  void Start()
  {
  }

  public void Enable()
  {
    Box.GetComponent<DoorOpen>().Active = true;
  }

  public void Disable()
  {
    Box.GetComponent<DoorOpen>().Active = false;
  }

  public void disableButton()
  {
    gameObject.SetActive(false);
  }

  // Update is called once per frame
  void Update()
  {
  }
}
