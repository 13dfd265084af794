using UnityEngine;

public class NoteEdit : MonoBehaviour
{
    public GameObject button1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// The button is shown only while an object tagged Player is inside the trigger.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" )
        {
            button1.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player" )
        {
            button1.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
