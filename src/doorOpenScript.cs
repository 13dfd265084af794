/*
 * At Start, turns on the AnimatorEnabler component of Anim.
 */
using UnityEngine;

public class doorOpenScript : MonoBehaviour
{
    public GameObject Anim;
	
	void Start ()
    {
        Anim.GetComponent<AnimatorEnabler>().enabled = true;
    }
	
	
	void Update ()
    {
		
	}
}
