using UnityEngine;

public class runtimeanimator : MonoBehaviour
{
    public Animator A1;
	// Use this for initialization
	void Start () 
	{
		
	}

    /// <summary>
    /// Calling ChangeAnimator has no effect because its body is empty.
    /// </summary>
    public void ChangeAnimator()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
