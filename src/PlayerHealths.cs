using UnityEngine;

public class PlayerHealths : MonoBehaviour
{
    public bool punch;
    public bool Kick;
    public EnemyControl control;
    public GamePlay gameplay;
    // Start is called before the first frame update
    void Start()
    {
      
    }

    /// <summary>
    /// Only logs when an object tagged Player enters.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("Enemy Player has detected");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
