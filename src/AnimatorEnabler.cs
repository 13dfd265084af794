using UnityEngine;

public class AnimatorEnabler : MonoBehaviour
{
    public static bool Enabele;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Enabele)
        {
            GetComponent<Animator>().enabled = true;
        }
    }
}
