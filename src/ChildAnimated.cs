using UnityEngine;

public class ChildAnimated : MonoBehaviour
{
  public bool Hit;
  public bool Throw;
  public GameObject player;
  public GameObject orangePrefab;
  public GameObject orange;
  public Transform parent;
  public Transform orangePosition;
  public GamePlay gameplay;
  public Enemy healthscript;
  public Transform Target;
  public float rotationSpeed = 0.5f;

  public Animator animator;
  // Start is called before the first frame update
  void Start()
  {
    animator = GetComponent<Animator>();
    Hit = false;
    Throw = true;
  }

  /// <summary>
  /// A ball hit raises this child's Enemy count, pauses throwing for one second and turns this
  /// child toward the selected car.
  /// </summary>
  private void OnCollisionEnter(Collision collision)
  {
    if(collision.gameObject.tag == "ball")
    {
      healthscript.count++;
      Hit = true;
      Invoke("DisAbleHit", 1.0f);
      Target = gameplay.SelectedCar.transform;
    }
  }

  public void DisAbleHit()
  {
    Hit = false;
  }

  /// <summary>
  /// Each call replaces orange, so OrangeSys only releases the latest one.
  /// </summary>
  public void Throws()
  {
    orange = Instantiate(orangePrefab, orangePosition.position, orangePosition.rotation);
    orange.GetComponent<orangescript>().Target = Target;
    orange.GetComponent<orangescript>().handbone = transform;
    orange.transform.parent = parent;
    animator.SetBool("Throw", true);
    // Throw animation clears after 2 s; the next throw is allowed after 6 s.
    Invoke("DisableThrow", 2.0f);
    Invoke("ThrowEnable", 6.0f);
  }

  public void OrangeSys()
  {
    orange.GetComponent<orangescript>().Release();
  }

  public void DisableThrow()
  {
    animator.SetBool("Throw", false);
  }

  public void ThrowEnable()
  {
    Throw = true;
  }

  // Update is called once per frame
  void Update()
  {
    // Throw stays true while Hit is set, so the throw waits out the hit rather than being lost.
    if (Hit == false && Throw == true)
    {
      Throw = false;
      Throws();
    }
    if (Target != null)
    {
      // Turns a fraction of the remaining angle each frame; 0.5 at 60 fps is under 1%.
      transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(Target.position - transform.position), rotationSpeed * Time.deltaTime);
    }
  }
}
