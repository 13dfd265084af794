/*
 * Has empty Start and Update methods, so it does nothing.
 */
using UnityEngine;

public class heliscript : MonoBehaviour {

	void Start ()
    {

    }

   
   
	void Update ()
    {
    }

}
