/*
 * Steps through Cubes as a chain of click targets, using count. A click plays the pull-lever
 * animation. Half a second later the current cube is destroyed, its banner is shown, and the next
 * cube is activated, or completion is scheduled after the last one. The static Collider flag goes
 * true on each click and back to false 2 s later. Completion reaches gameplay.LevelComplete only
 * while coneCollisionDetection.GameOver is false.
 */
using UnityEngine;

public class LevelCollision : MonoBehaviour
{
    public GameObject  button;
    /// <summary>
    /// Static, so every LevelCollision shares this flag. It stays true for 2 s after a click.
    /// </summary>
    public static bool Collider;
    public GameObject[] Cubes;
    public GameObject[] banners;
    public int count,totalNo;
    public GamePlay gameplay;
    public GameObject Deer, DeerFinal, EndEnim;
    public Transform position;
    // Start is called before the first frame update
    void Start()
    {
        count = 0;
        Collider = false;
    }

    public void ColliderClick()
    {
        Debug.Log("count" + count);
        Collider = true;
        Invoke("DisAbleCollider",2);
        // count stays below Cubes.Length in normal play, because ActiveBanner schedules completion
        // rather than stepping past the last cube.
        if (count < Cubes.Length)
        {
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheck();
            Invoke("ActiveBanner",0.5f);
            // CancelPull and ActiveBanner share the 0.5 s delay, so the animation stops in the
            // same frame the target is replaced.
            Invoke("CancelPull",0.5f);
        }
        else
        {
            Destroy(Cubes[count]);
            Invoke("LevelComplete", 2f);
        }
    }
    
    
    public void HenLevelClick()
    {
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2True();
    }
    
    public void TheftClick()
    {
        Collider = true;
        Invoke("DisAbleCollider",2);
        
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheck();
        Invoke("CancelPulls",0.5f);
    }
    
    public void CancelPull()
    {
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheckFalse();
    }
    /// <summary>
    /// Used by TheftClick: it advances to the next cube and enables the hero's asset, but it never
    /// schedules completion.
    /// </summary>
    public void CancelPulls()
    {
        Destroy(Cubes[count]);
        count++;
        Cubes[count].SetActive(true);

        gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheckFalse();
        gameplay.SelectedCar.GetComponent<assetEnable>().EnableAsset();
    }

    /// <summary>
    /// The banner shares the cube's index, so each cleared cube reveals its own banner.
    /// </summary>
    public void ActiveBanner()
    {
        banners[count].SetActive(true);
        Destroy(Cubes[count]);
        count++;
        if (count < Cubes.Length)
        {
            Cubes[count].SetActive(true);
        }
        else
        {
            Invoke("LevelComplete", 2f);
        }
    }

    /// <summary>
    /// Stays silent when coneCollisionDetection reports a game over, so a lost run is not counted
    /// as complete.
    /// </summary>
    private void LevelComplete()
    {
        if (coneCollisionDetection.GameOver == false)
        {
            gameplay.LevelComplete();
        }
        
    }

    private void DisAbleCollider()
    {
        Collider = false;
    }

    /// <summary>
    /// Attaches the deer to the player's car at the position marker, so it travels with the car
    /// from then on.
    /// </summary>
    public void DeerClick()
    {
        Cubes[count].SetActive(false);
        Deer.transform.parent = gameplay.SelectedCar.transform;
        Deer.transform.position = position.position;
        Deer.transform.rotation = position.rotation;
        count++;
        Cubes[count].SetActive(true);
    }

    /// <summary>
    /// Stops input and swaps the carried deer for the final deer, then completes the level 4 s
    /// later.
    /// </summary>
    public void EndEnimCLck()
    {
        gameplay.CancelControls();
        EndEnim.SetActive(true);
        Deer.SetActive(false);
        DeerFinal.SetActive(true);
        Invoke("GameComplete", 4f);
    }
    public void GameComplete()
    {
        EndEnim.SetActive(false);
        gameplay.LevelComplete();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
