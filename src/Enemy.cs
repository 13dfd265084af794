/*
 * Tracks hits on an enemy: count sets the health bar's x scale to 0.2, 0.1 or 0. Each new hit
 * plays Hit for half a second, and reaching two stops the animations, then a second later destroys
 * the enemy and adds one to OrageFightKiller.count.
 */
using UnityEngine;

  public class Enemy : MonoBehaviour
{
  public Transform Scale;
  /// <summary>
  /// This enemy's hit count, reset by Start; its ChildAnimated increments it.
  /// </summary>
  public int count;
  int val;
  public float values = 0.2f;
  void Start()
  {
    count = 0;
    val = 0;
  }

  // Update is called once per frame
  void Update()
  {
    if(count == 0)
    {
      values = 0.2f;
    }
    if (count == 1)
    {
      values = 0.1f;
    }
    if (count == 2)
    {
      values = 0f;
    }
    Scale.localScale = new Vector3(values, Scale.localScale.y, Scale.localScale.z);
    // val holds the last count reacted to, so one hit starts one Hit animation instead of one per
    // frame.
    if (count > val)
    {
      if (count >= 2)
      {
        DeadCall();
      }
      else
      {
        CountVal();
      }

    }
  }
  void CountVal()
  {
    this.gameObject.GetComponent<Animator>().SetBool("Hit", true);
    val = count;
    Invoke("CancelCount", .5f);
  }
  void DeadCall()
  {
    GetComponent<Animator>().SetBool("Throw", false);
    GetComponent<Animator>().SetBool("Hit", false);
    Invoke("DestroyObject", 1);
  }
  void DestroyObject()
  {
    OrageFightKiller.count++;
    Destroy(this.gameObject);
  }

  void CancelCount()
  {
    this.gameObject.GetComponent<Animator>().SetBool("Hit", false);
  }
}
