/*
 * Makes an enemy chase the Player-tagged object with a NavMeshAgent. Until a player is found it
 * searches by tag each frame. Once found, within DistanceFollow it turns toward the player,
 * running to it when more than 2 units away and stopping the Run animation when closer.
 */
using UnityEngine;

public class EnemyControl : MonoBehaviour
{
  public Transform player;
  public float PlayerDistance;
  public float RotatonDamping;
  public float speed;
  public NavMeshAgent agent;
  public float DistanceFollow = 50f;
  // Start is called before the first frame update
  void Start()
  {
    agent = GetComponent<NavMeshAgent>();
  }
  // Update is called once per frame
  void Update()
  {
    if (player == null)
    {
      GameObject found = GameObject.FindWithTag("Player");
      // Keeps player null when no Player-tagged object exists yet, so the search repeats next
      // frame.
      player = found == null ? null : found.transform;
    }
    else
    {
      PlayerDistance = Vector3.Distance(player.position, transform.position);

      if (PlayerDistance < DistanceFollow)
      {
        if (PlayerDistance > 2)
        {
          LookAtRotation();
          Chase();
        }
        else
        {
          LookAtRotation();
          this.gameObject.GetComponent<Animator>().SetBool("Run", false);
        }
      }
    }
  }
  public void LookAtRotation()
  {
    Quaternion rotation = Quaternion.LookRotation(player.position - transform.position);
    transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * RotatonDamping);
  }

  public void HitPlayer()
  {
  }

  public void Resume()
  {
  }

  public void Chase()
  {
    agent.SetDestination(player.position);
    this.gameObject.GetComponent<Animator>().SetBool("Run", true);
  }
}
