/*
 * Moves a character back and forth between PositionA and PositionB and counts hits from objects
 * tagged "ball" in a static counter. Update chooses its behaviour each frame while the hit count
 * is below NoOfHits. Unhit, it keeps patrolling. After its first hit while assetEnable.BallChecker
 * is false, it stops, faces the player and shows an arrow for 4 s. While hit with BallChecker
 * true, it cancels pending timers and starts chasing along a splineMove path. After enough hits,
 * and if no chase has started, it reports completion once.
 */
using SWS;
using UnityEngine;

public class PrincipalMoveMent : MonoBehaviour
{
    public float rot;
    public float movement;
    public float step;
    public float turnSpeed;
    public float SartingPoint;
    public float travelDuration;
    public bool flyingObstacle;
    public float movingSpeed;
    public bool swampcheck;
    public GameObject QuestionMark;
    public Quaternion to;
    private bool onPosB = false;
    
    public Transform PositionA;
    public Transform PositionB;
 
    private Vector3 posA;
    private Vector3 posB;
    public float interval = 0.5f;
    public float speed = 1.2f;

    private bool onPosA = true;
    public float waitDuration = 2;
    public float totalTime = 1;
    
    public float currentTime;
    /// <summary>
    /// Static, so hits on every instance add to the same total, which Start resets.
    /// </summary>
    public static int count = 0;
    /// <summary>
    /// Once true, it stops every branch in Update, the completion branch included.
    /// </summary>
    public bool LevelLocked;
    private bool oncehit;
    public float NoOfHits = 4;
    public float EndingPoint;
    public GameObject ArrowAppear;
    public GamePlay gameplay;
    public bool hit;
    
    /// <summary>
    /// Starts true and is cleared on completion, so gameplay.LevelComplete runs at most once.
    /// </summary>
    private bool LevelComplete;
    // Start is called before the first frame update
    void Start()
    {
        hit = false;
        LevelComplete = true;
        LevelLocked = false;
        oncehit = false;
        posA = PositionA.position;
        posB = PositionB.position;
        QuestionMark.SetActive(false);
        count = 0;
        GetComponent<Animator>().SetBool("walk", true);
    }

    /// <summary>
    /// Lerp uses currentTime / totalTime. With totalTime 1, the character is halfway after 0.5 s.
    /// Lerp clamps the fraction at 1, so the position reaches the endpoint exactly and the arrival
    /// check can match.
    /// </summary>
    void SwitchPositions()
    {
        if (onPosA)
        {
            transform.position = Vector3.Lerp(posA, posB, currentTime / totalTime);
            GetComponent<Animator>().SetBool("walk", true);
            currentTime += Time.deltaTime;
            
            transform.LookAt(posB);
            if (transform.position == posB)
            {
                // On arrival both onPosA and onPosB are false. Neither branch runs during the 2 s
                // pause, which ends when DisAbleB sets onPosB.
                onPosA = false;
                currentTime = 0;
                    GetComponent<Animator>().SetBool("walk", false);
                // Turns the character 90 degrees aside for the pause. DisAbleB turns it back by
                // the same amount.
                transform.rotation = Quaternion.Euler(new Vector3(
                    transform.eulerAngles.x,
                    transform.eulerAngles.y - 90,
                    transform.eulerAngles.z));
                Invoke("DisAbleB", 2f);
            }
        }
        if (onPosB)
        {
            transform.position = Vector3.Lerp(posB, posA, currentTime / totalTime);
            currentTime += Time.deltaTime;
            GetComponent<Animator>().SetBool("walk", true);
            transform.LookAt(posA);
            
            if (transform.position == posA)
            {
                onPosB = false;
                currentTime = 0;
                    transform.rotation = Quaternion.Euler(new Vector3(
                    transform.eulerAngles.x,
                    transform.eulerAngles.y - 90,
                    transform.eulerAngles.z));
                GetComponent<Animator>().SetBool("walk",false);
                
                Invoke("DisAbleA",2f);
            }
        }
    }

    public void DisAbleA()
    {
        onPosA = true;
        onPosB = false;
            transform.rotation = Quaternion.Euler(new Vector3(
                transform.eulerAngles.x,
                transform.eulerAngles.y + 90,
                transform.eulerAngles.z));
        GetComponent<Animator>().SetBool("walk",true);
        
    }
    
    
    /// <summary>
    /// Ends the pause at B by undoing the side turn and starting the walk back toward A. DisAbleA
    /// does the same for A.
    /// </summary>
    public void DisAbleB()
    {
        onPosA =false;
        onPosB = true;
        transform.rotation = Quaternion.Euler(new Vector3(
            transform.eulerAngles.x,
            transform.eulerAngles.y + 90,
            transform.eulerAngles.z));
        GetComponent<Animator>().SetBool("walk",true);
    }
    
    
    /// <summary>
    /// Slerps toward a yaw of rot. Each call covers a fraction Time.deltaTime * turnSpeed of the
    /// remaining turn.
    /// </summary>
    public void Rotate()
    {
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, rot, 0), 
            Time.deltaTime * turnSpeed);

    }

    /// <summary>
    /// The ball's collider is disabled, so one ball adds to count only once.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "ball")
        {
            count++;
            oncehit = true;
            collision.gameObject.GetComponent<Collider>().enabled = false;
            hit = true;
        }
    }

    /// <summary>
    /// Moves toward the player's car at step units per second.
    /// </summary>
    public void Target()
    {
        transform.position = Vector3.MoveTowards(transform.position,
            gameplay.SelectedCar.transform.position, step * Time.deltaTime);
    }

    public void Arrow()
    {
       ArrowAppear.SetActive(true);
    }

    public void DisAbleArrow()
    {
       ArrowAppear.SetActive(false);
    }
    
    public void MoveBetweenPoints()
    {
        
    }

    public void AfterHit()
    {
        
        Arrow();
        transform.LookAt(gameplay.SelectedCar.transform);
        GetComponent<Animator>().SetBool("walk",false);
        // Once hit is cleared, Update returns to patrolling unless BallChecker has turned true.
        Invoke("DisAbleHit",4f);
        
    }
    

    /// <summary>
    /// Enables the splineMove component and sets LevelLocked, which blocks every other branch in
    /// Update from then on.
    /// </summary>
    public void chase()
    {
        Debug.Log("Chase is called");
        GetComponent<splineMove>().enabled = true;
        LevelLocked = true;
        hit = false;
        GetComponent<Animator>().SetBool("walk", true);
    }
    
    
    public void DisAbleHit()
    {
        DisAbleArrow();
        hit = false;
    }
    
    // Update is called once per frame
    void Update()
    {
        Debug.Log("Asset Bundle idntifier: " + assetEnable.BallChecker);
        if (count < NoOfHits)
        {
            if (!hit && !LevelLocked )
            {
                SwitchPositions();
            }
            else if (oncehit && hit && !assetEnable.BallChecker && !LevelLocked )
            {
                
                oncehit = false;
                AfterHit();
                
            }
            else if (hit == true && assetEnable.BallChecker && !LevelLocked)
            {
                // Cancels any pending DisAbleA, DisAbleB or DisAbleHit, so none of them changes
                // state after the chase begins.
                CancelInvoke();
                chase();
            }
            
        }

        else if (count >= NoOfHits && !LevelLocked && LevelComplete)
        {
            LevelComplete = false;
            gameplay.LevelComplete();
        }
    }
}
