/*
 * Acts as a thrown projectile. It stays weightless until Release detaches it and turns on physics.
 * It then flies along its facing at speed, or it steers toward Target on every physics step when
 * Target is set. Release also clears assetEnable.BallChecker. A hit on anything not tagged "Enemy"
 * plays a sound and destroys the object.
 */
using UnityEngine;

public class orangescript : MonoBehaviour
{
    public Transform handbone;
    AudioSource Whoo;
    AudioSource C1;
    AudioSource C2;
    public Transform Target;                // The object we are trying to home in on.
    public float speed = 2000;             // Speed of the missile.
    bool positionMoving;
    
    void Start()
    {

        // With gravity off, it stays in place while parented to the hand.
        GetComponent<Rigidbody>().useGravity = false;
        C1 = GameObject.FindWithTag("C11").GetComponent<AudioSource>();
        C2 = GameObject.FindWithTag("C12").GetComponent<AudioSource>();
        Whoo = GameObject.FindWithTag("Throw1").GetComponent<AudioSource>();
        positionMoving = false;
    }

    public void Release()
    {
        transform.parent = null;
        if (!Whoo.isPlaying)
        {
            Whoo.Play();
        }
        // Matches the hand's rotation, so transform.forward is the hand's forward; with speed
        // 2000, the velocity is 2000 units per second along it.
        transform.rotation = handbone.rotation;
        GetComponent<Rigidbody>().useGravity = true;
        GetComponent<Collider>().isTrigger = false;
        // A solid collider and a non-kinematic body are needed for OnCollisionEnter to fire.
        GetComponent<Rigidbody>().isKinematic = false;

        if (Target == null)
            GetComponent<Rigidbody>().velocity = transform.forward * speed;
        else
        {
            Debug.Log("Target is " + Target.gameObject.name);
            positionMoving = true;
        }
        assetEnable.BallChecker = false;
    }

    void FixedUpdate()
    {
        if (positionMoving)
        {
            // Recomputed every step, so the speed stays constant and the direction follows a
            // moving Target; homing continues until the object is destroyed.
            GetComponent<Rigidbody>().velocity = (Target.position - transform.position).normalized * speed;
        }
        
    }



    private void OnCollisionEnter(Collision collision)
    {
        // "Enemy" hits are ignored, with no sound and no destruction.
        if (collision.gameObject.tag == "Enemy")
        {
        }
        else if (collision.gameObject.tag == "Player")
        {
            if (!C1.isPlaying)
            {
                C1.Play();
            }
            Invoke("DisAbleBall", 0);
        }
        else
        {
            if (!C2.isPlaying)
            {
                C2.Play();
            }
            // It lingers for 0.3 s and can collide again in that time, but C2 restarts only if it
            // has stopped.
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
