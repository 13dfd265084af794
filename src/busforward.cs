using UnityEngine;

public class busforward : MonoBehaviour
{
    public bool TimeDelay;
	// Use this for initialization
	void Start ()
    {
		
	}

    public void EnableBool ()
    {
        TimeDelay = true;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(TimeDelay)
        {
            // Moves 0.05 units per frame, so speed follows frame rate: at 60 fps it is about 3
            // units per second.
            transform.Translate(Vector3.forward * 0.05f); 
        }
	}
}
