using UnityEngine;

public class DisableDog : MonoBehaviour
{
  public GameObject dogs;
  // Start is called before the first frame update
  void Start()
  {
    // Hides the dogs as soon as this script starts.
    dogs.SetActive(false);
  }

  // Update is called once per frame
  void Update()
  {
  }
}
