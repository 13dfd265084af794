using UnityEngine;
/// <summary>
/// Has no behaviour; adding it to an object changes nothing.
/// </summary>
public class DetectCollision : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
