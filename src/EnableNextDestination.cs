using UnityEngine;

public class EnableNextDestination : MonoBehaviour
{
  public GameObject NextObj;
  // Start is called before the first frame update
  void Start()
  {
  }

  private void OnTriggerEnter(Collider other)
  {
    // Shows the next destination and removes this one, so it fires only once.
    if (other.gameObject.tag == "Player")
    {
      NextObj.SetActive(true);
      Destroy(this.gameObject);
    }
  }

  // Update is called once per frame
  void Update()
  {

  }
}
