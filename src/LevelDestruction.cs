using UnityEngine;

public class LevelDestruction : MonoBehaviour
{
    public GameObject button1;
    // Start is called before the first frame update
    void Start()
    {
        // The button is visible from the start of the level.
        button1.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
