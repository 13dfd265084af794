/*
 * Controls a held ball: Start turns off its gravity and finds three tagged audio sources, Release
 * detaches and launches it, and a collision with anything not tagged Player plays a hit sound and
 * destroys the ball 0.3 seconds later.
 */
using UnityEngine;

public class BallScript : MonoBehaviour
{
  public Transform handbone;
  public float speed = 2000f;


  private AudioSource Whoo;
  private AudioSource C1;
  private AudioSource C2;

  // Start is called before the first frame update
  void Start()
  {
    GetComponent<Rigidbody>().useGravity = false;

    C1 = GameObject.FindWithTag("C1").GetComponent<AudioSource>();
    C2 = GameObject.FindWithTag("C2").GetComponent<AudioSource>();
    Whoo = GameObject.FindWithTag("Throw").GetComponent<AudioSource>();
  }

  public void Release()
  {
    this.transform.parent = null;
    if (!Whoo.isPlaying)
    {
      Whoo.Play();
    }
    // Copying the hand bone's rotation first makes transform.forward below point where the hand
    // faces.
    this.transform.rotation = handbone.rotation ;
    GetComponent<Rigidbody>().useGravity = true;
    GetComponent<Collider>().isTrigger = false;
    GetComponent<Rigidbody>().isKinematic = false;
    // With the default speed of 2000 the ball leaves at 2000 units per second.
    GetComponent<Rigidbody>().velocity = this.transform.forward * speed;
    assetEnable.BallChecker = false;
  }

  private void OnCollisionEnter(Collision collision)
  {
    if (collision.gameObject.tag == "Player")
    {
      Debug.Log("Player is detected");
    }
    else if (collision.gameObject.tag == "Car")
    {
      if (!C1.isPlaying)
      {
        C1.Play();
      }
      Invoke("DisAbleBall", 0.3f);
    }
    else if(collision.gameObject.tag != "Player")
    {
      if (!C2.isPlaying)
      {
        C2.Play();
      }
      Invoke("DisAbleBall", 0.3f);
    }

  }

  void DisAbleBall()
  {
    Destroy(this.gameObject);
  }

  // Update is called once per frame
  void Update()
  {

  }
}
