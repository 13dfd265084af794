using UnityEngine;

public class EnemyHandler : MonoBehaviour
{
    /// <summary>
    /// Set per instance to mark which limb this collider belongs to.
    /// </summary>
    public bool Lefthand, RightHand, LeftLeg, RightLeg;
    public GamePlay gameplay;


    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Only logs; the limb flags and gameplay reference are not read here.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            Debug.Log("Enemy has detected");
        }
        else if (other.gameObject.tag == "BigEnemy")
        {
            Debug.Log("Big Enemy has detected");
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
