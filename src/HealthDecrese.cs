/*
 * Shrinks a health bar's x scale as count rises and, once count reaches 8, destroys this object a
 * second later and reports game over to GamePlay.
 */
using UnityEngine;
public class HealthDecrese : MonoBehaviour {
	public Transform healthBar;
	public int count;
	public GamePlay gameplay;
	int val;
	public float values=0.2f;

	void Start()
	{
		healthBar.gameObject.SetActive (true);
	}

	void OnCollisionEnter(Collision collision)
	{
		


	}
	void CountVal(){
		val = count;
	}
	void DeadCall()
	{
		Invoke ("DestroyObject", 1);
	}
	void DestroyObject()
	{
		Destroy (this.gameObject);
		gameplay.GameOver ();
	}
	void CancelCount()
	{
		
	}
	/// <summary>
	/// Maps count 0 to 8 onto widths from 0.1 down to 0; other counts keep the last width. val
	/// holds the last handled count, so count 3 after val 2 only records 3.
	/// </summary>
	void Update()
	{
		if (count == 0) {
			values = 0.1f ;
		
		}
		if (count == 1) {
			values = 0.08f;
		}
		if (count == 2) {
			values = 0.07f;
		}
		if(count == 3) 
		{
			values = 0.06f;
		}
		if(count == 4) 
		{
			values = 0.05f;
		}
		if(count == 5) 
		{
			values = 0.04f;
		}
		if (count == 6) {
			values = 0.03f;
		}
		if (count == 7) {
			values = 0.02f;
		}
		if (count == 8) {
			values = 0f;
		}
		healthBar.localScale = new Vector3(values, healthBar.localScale.y, healthBar.localScale.z);

		if (count > val) {
			if (count >= 8) {
				DeadCall ();
			} else {
				CountVal ();
			}
		}

	}
}
