using UnityEngine;

public class OrageFightKiller : MonoBehaviour
{
    public static int count;
    public int Enemy;
    public GamePlay gameplay;
    private bool checker;
    // Start is called before the first frame update
    void Start()
    {
        // count is static and reset here. The level completes once it reaches Enemy.
        count = 0;
        checker = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (count >= Enemy && checker)
        {
            
            CancelInvoke();
            // Cleared first so LevelComplete runs only once while count stays at or above Enemy.
            checker = false;
            gameplay.LevelComplete();
        }
    }
}
