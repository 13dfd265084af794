using UnityEngine;

public class tirerotation : MonoBehaviour
{
    public bool TimeDelay;
	// Use this for initialization
	void Start () 
	{
		
	}

    public void  EnableBool()
    {
        TimeDelay = true;
    }

	// Update is called once per frame
	void Update ()
    {

        if (TimeDelay)
        {
            // Turns -2 degrees about local X per frame, so spin speed follows frame rate.
            transform.Rotate(-2,0, 0);
        }
		
	}
}
