/*
 * Shrinks the enemy's x scale by 0.05 on each ReduceScale call; once it goes negative, the death
 * animation starts and the level completes.
 */
using UnityEngine;

public class BigEnemy : MonoBehaviour
{
    public Transform EnemyScale;
    public GamePlay gameplay;
    void Start()
    {
        
    }

    public void ReduceScale()
    {
        EnemyScale.localScale -= new Vector3(0.05f, 0, 0);
        if (EnemyScale.localScale.x < 0)
        {
            gameObject.GetComponent<Animator>().SetBool("Dead", true);
            // CompleteLevel runs three seconds after the Dead flag is set.
            Invoke("CompleteLevel", 3);
        }
    }

    public void CompleteLevel()
    {
        gameplay.LevelComplete();
    }


   

    void Update()
    {
        
    }
}
