using UnityEngine;

public class SpherePathaka : MonoBehaviour
{
    public Transform parent;
    // Start is called before the first frame update
    void Start()
    {
        // Launches after 0.5 s and destroys the object five seconds after spawn, whether or not it
        // has hit anything.
        Invoke("EnableFoce",0.5f);
        Invoke("DisableObject",5f);
    }

    private void EnableFoce()
    {
        transform.parent = parent;
        transform.forward = Vector3.zero;
        // isKinematic is turned off first because AddForce has no effect on a kinematic body.
        GetComponent<Rigidbody>().isKinematic = false;
        GetComponent<Rigidbody>().AddForce(-transform.forward*1500);
    }

    private void DisableObject()
    {
        Destroy(gameObject);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
