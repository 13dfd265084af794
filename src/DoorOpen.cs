using UnityEngine;

public class DoorOpen : MonoBehaviour
{
    public bool Active;
    public bool doorStatus;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The door stays open only while Active is set.
        GetComponent<Animator>().SetBool("Open", Active);
        doorStatus = Active;
    }
}
