/*
 * Shows button1 while any collider touches this object and hides it when contact ends.
 */
using UnityEngine;

public class Level1Completion : MonoBehaviour {

    public GameObject button1;
	void Start () {
	
	}
    void OnCollisionEnter(Collision collision)
    {
        button1.SetActive(true);
    }
    void OnCollisionExit(Collision collision)
    {
        button1.SetActive(false);
    }
	void Update () {
	
	}
}
