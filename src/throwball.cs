using UnityEngine;

public class throwball : MonoBehaviour {

    public GameObject ball;
    public static bool EnableNextBall;


	void Start ()
    {
        EnableNextBall = false;
	}
    public  void Ball()
    {
        // Releases the ball last spawned by EnableBall; HeldBall must already hold one.
        GetComponent<assetEnable>().HeldBall.GetComponent<BallScript>().Release(); //Ball on player's hand
        EnableNextBall = true;
    }

    void Update () 
	{
		
	}
}
