/*
 * Runs a level as a chain of tap targets in balls, where only the current target is active. Each
 * *Selection handler works on the target at Count and alternates by parity. An even Count is a
 * pick: it plays a hero animation, then 0.7 s later raises an animator layer and enables gift
 * GiftCount through assetEnable. An odd Count is a put-down: it shows GiftPut[GiftCount], lowers
 * the layer and advances GiftCount. After each target, Count moves on and the next ball is shown;
 * after the last, completion runs through Enim and gameplay. A second group of button handlers
 * steps through balls with the static count instead of Count.
 */
using UnityEngine;

public class LevelBall : MonoBehaviour
{
    
    /// <summary>
    /// Targets in play order; a handler activates the next one only after the current one is
    /// finished.
    /// </summary>
    public GameObject[] balls;
    public GamePlay gameplay;
    public GameObject  button1,button2;
    /// <summary>
    /// Static, so it is shared by every LevelBall and reset by whichever instance starts. Only the
    /// button handlers near the end use it; the *Selection handlers use the instance field Count.
    /// </summary>
    public static int count;
    /// <summary>
    /// Both arrays are indexed by GiftCount. A pick hides GiftPicks[GiftCount], and a put-down
    /// shows GiftPut[GiftCount].
    /// </summary>
    public GameObject[] GiftPicks,GiftPut;
    // Start is called before the first frame update
    void Start()
    {
        // All three counters restart at zero, so each level begins with its first target and first
        // gift.
        Count = 0;
        count = 0;
        GiftCount = 0;
    }

    public int  Count;
    /// <summary>
    /// Picks play the pull-lever animation and hold the gift one-handed on layer 4. Put-downs clear
    /// layer 4 at once, dance, then drop the gift. With four balls, taps at Count 0 and 2 pick and
    /// taps at 1 and 3 put down. After the fourth tap Count is 4, which equals balls.Length, so
    /// completion is scheduled.
    /// </summary>
    public void GiftAnimalPickSelection()
    {
        if (Count % 2 == 0)
        {
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheck();
            // DisAblePull and the gift step share the same 0.7 s delay, so the animation flags
            // clear in the same frame the gift appears in hand.
            Invoke("DisAblePull", 0.7f);
            Invoke("EnableGiftOneHand",0.7f);
            // The current target is destroyed before Count advances, so the index still points at
            // the ball just used.
            Destroy(balls[Count]);
        }else
        {
            gameplay.SelectedCar.GetComponent<Animator>().SetLayerWeight(4,0);
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2True();
            Invoke("DisAblePull", 0.7f);
            Invoke("DisableGift", 0.7f);
            Destroy(balls[Count]);
        }

        Count++;
        // The check comes after the increment, so it matches only once the last target is handled.
        // Otherwise the next ball is switched on.
        if (Count == balls.Length)
        {
            Invoke("LevelComplete", 2f);
        }
        else
        {
            balls[Count].SetActive(true);
        }
    }
    
    /// <summary>
    /// The first pick (Count 0) dances and takes the gift two-handed on layer 3. Later picks play
    /// the pull-lever animation and take it one-handed on layer 4.
    /// </summary>
    public void CarSelection()
    {
        if (Count % 2 == 0) 
        {
           
            Invoke("DisAblePull", 0.7f);
            if (Count  > 0 )
            {
                
                gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheck();
                Invoke("EnableGiftOneHand",0.7f);
            }
            else
            {
                gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2True();
                Invoke("EnableGift", 0.7f);
            }
            Destroy(balls[Count]);
        }else
        {
            // Put-downs after the first follow a one-hand pick, so they drop layer 4.
            if (Count > 2)
            {
                gameplay.SelectedCar.GetComponent<Animator>().SetLayerWeight(4,0);
                
            }
            
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2True();
            Invoke("DisAblePull", 0.7f);
            Invoke("DisableGift", 0.7f);
            Destroy(balls[Count]);
        }

        Count++;
        if (Count == balls.Length)
        {
            Invoke("LevelComplete", 2f);
        }
        else
        {
            balls[Count].SetActive(true);
        }
    }
    
    
    /// <summary>
    /// Both picks and put-downs use the dance animation. Picks are always one-handed.
    /// </summary>
    public void PaintPickSelection()
    {
        if (Count % 2 == 0) 
        {
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2True();
            Invoke("DisAblePull", 0.7f);
            Invoke("EnableGiftOneHand",0.7f);
            Destroy(balls[Count]);
        }else
        {
            gameplay.SelectedCar.GetComponent<Animator>().SetLayerWeight(4,0);
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2True();
            Invoke("DisAblePull", 0.7f);
            Invoke("DisableGift", 0.7f);
            Destroy(balls[Count]);
        }

        Count++;
        if (Count == balls.Length)
        {
            Invoke("LevelComplete", 2f);
        }
        else
        {
            balls[Count].SetActive(true);
        }
    }
    
    /// <summary>
    /// Picks dance with a one-hand hold, and put-downs play the pull-lever animation after clearing
    /// layer 4.
    /// </summary>
    public void MilkPickSelection()
    {
        if (Count % 2 == 0) 
        {
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2True();
            Invoke("DisAblePull", 0.7f);
            Invoke("EnableGiftOneHand",0.7f);
            Destroy(balls[Count]);
        }else
        {
            gameplay.SelectedCar.GetComponent<Animator>().SetLayerWeight(4,0);
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheck();
            Invoke("DisAblePull", 0.7f);
            Invoke("DisableGift", 0.7f);
            Destroy(balls[Count]);
        }

        Count++;
        if (Count == balls.Length)
        {
            Invoke("LevelComplete", 2f);
        }
        else
        {
            balls[Count].SetActive(true);
        }
    }
    
    
    /// <summary>
    /// Both steps dance, and picks use the two-hand layer 3. The put-down leaves layer 4 alone,
    /// because nothing here raises it.
    /// </summary>
    public void HenAssetPickSelection()
    {
        
        if (Count % 2 == 0) 
        {
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2True();
            Invoke("DisAblePull", 0.7f);
            Invoke("EnableGift", 0.7f);
            Destroy(balls[Count]);
        }else
        {
           
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2True();
            Invoke("DisAblePull", 0.7f);
            Invoke("DisableGift", 0.7f);
            Destroy(balls[Count]);
        }

        Count++;
        if (Count == balls.Length)
        {
            Invoke("LevelComplete", 2f);
        }
        else
        {
            balls[Count].SetActive(true);
        }
    }
    
    
    /// <summary>
    /// The steps match HenAssetPickSelection: dance, two-hand pick, then a put-down that only
    /// touches layer 3 through DisableGift.
    /// </summary>
    public void SnowManSelection()
    {
        if (Count % 2 == 0) 
        {
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2True();
            Invoke("DisAblePull", 0.7f);
            Invoke("EnableGift", 0.7f);
            Destroy(balls[Count]);
        }else
        {
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2True();
            Invoke("DisAblePull", 0.7f);
            Invoke("DisableGift", 0.7f);
            Destroy(balls[Count]);
        }

        Count++;
        if (Count == balls.Length)
        {
            Invoke("LevelComplete", 2f);
        }
        else
        {
            balls[Count].SetActive(true);
        }
    }
    
    public void SchoolSelection()
    {
        
        if (Count % 2 == 0) 
        {
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheck();
            Invoke("DisAblePull", 0.7f);
            // Count is even here, so only Count 0 takes the one-hand hold, while Count 2, 4 and
            // later use the two-hand layer 3.
            if (Count > 1)
            {
                Invoke("EnableGift",0.7f);
            }
            else
            {
                Invoke("EnableGiftOneHand",0.7f);
            }
            Destroy(balls[Count]);
        }else
        {
            gameplay.SelectedCar.GetComponent<Animator>().SetLayerWeight(4,0);
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheck();
            Invoke("DisAblePull", 0.7f);
            Invoke("DisableGift", 0.7f);
            Destroy(balls[Count]);
        }

        Count++;
        if (Count == balls.Length)
        {
            Invoke("LevelComplete", 2f);
        }
        else
        {
            balls[Count].SetActive(true);
        }
    }
    
    
    
    /// <summary>
    /// Picks and put-downs both play the pull-lever animation. Each put-down also changes the
    /// animator of the matching child.
    /// </summary>
    public void GiftHumanPickSelection()
    {
        
        if (Count % 2 == 0) 
        {
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheck();
            Invoke("DisAblePull", 0.7f);
            Invoke("EnableGift",0.7f);
            Destroy(balls[Count]);
        }else
        {
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheck();
            // This runs 0.7 s before DisableGift increments GiftCount, so the child shares the
            // index of the gift being put down.
            Children[GiftCount].GetComponent<Animator>().SetLayerWeight(1,1);
            Invoke("DisAblePull", 0.7f);
            Invoke("DisableGift", 0.7f);
            Destroy(balls[Count]);
        }

        Count++;
        if (Count == balls.Length)
        {
            // After the last target this calls GamePlay directly, so it skips the Enim display
            // that LevelComplete shows.
            Invoke("GamePlay", 2f);
        }
        else
        {
            balls[Count].SetActive(true);
        }
    }
    
    /// <summary>
    /// Picks and put-downs both play the pull-lever animation. Picks are one-handed, and put-downs
    /// clear layer 4.
    /// </summary>
    public void GiftPickSelection()
    {
        if (Count % 2 == 0) 
        {
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheck();
            Invoke("DisAblePull", 0.7f);
            Invoke("EnableGiftOneHand",0.7f);
            Destroy(balls[Count]);
        }else
        {
            gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheck();
            gameplay.SelectedCar.GetComponent<Animator>().SetLayerWeight(4,0);
            Invoke("DisAblePull", 0.7f);
            Invoke("DisableGift", 0.7f);
            Destroy(balls[Count]);
        }

        Count++;
        if (Count == balls.Length)
        {
            Invoke("LevelComplete", 2f);
        }
        else
        {
            balls[Count].SetActive(true);
        }
    }


    /// <summary>
    /// Passes completion on to the shared GamePlay object.
    /// </summary>
    public void GamePlay()
    {
        gameplay.LevelComplete();
    }
    public GameObject Enim;
    /// <summary>
    /// Shows Enim and stops player input, then after 3 s DisableEnim hides Enim and reports
    /// completion. When scheduled from a handler, that is 5 s after the last tap.
    /// </summary>
    public void LevelComplete()
    {
        Enim.SetActive(true);
        gameplay.CancelControls();
        Invoke("DisableEnim",3);
    }

    public void DisableEnim()
    {
        Enim.SetActive(false);
        GamePlay();
    }
    /// <summary>
    /// The collider is disabled first so the same target cannot fire again while it hides. The
    /// static count then moves on to the next ball.
    /// </summary>
    public void BallButtonPressed()
    {
        balls[count].GetComponent<Collider>().enabled = false;
        
        button1.SetActive(false);
        button2.SetActive(true);
        gameplay.SelectedCar.GetComponent<assetEnable>().EnableBall();
        balls[count].SetActive(false);
        count++;
    }

    /// <summary>
    /// Hides the button and disables the current target's collider. It plays the pull-lever
    /// animation, and EnableNext does the rest after 0.7 s.
    /// </summary>
    public void TheifClick()
    {
        button1.SetActive(false);
        balls[count].GetComponent<Collider>().enabled = false;
        
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheck();
        Invoke("EnableNext",0.7f);
        
    }

    /// <summary>
    /// Destroys the current target, clears both animation flags and enables the ball on the hero.
    /// </summary>
    public void EnableNext()
    {
        Destroy(balls[count]);
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheckFalse();
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2False();
        gameplay.SelectedCar.GetComponent<assetEnable>().EnableBall();
       
        count++;
        // The next target is activated only after count advances, so it is the following entry in
        // balls.
        balls[count].SetActive(true);
    }

    /// <summary>
    /// Unlike TheifClick, this and OrangePressed neither destroy the target nor advance count. They
    /// only disable its collider and clear the animation after 0.7 s.
    /// </summary>
    public void StonePressed()
    {
        button1.SetActive(false);
        balls[count].GetComponent<Collider>().enabled = false;
        
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2True();
        Invoke("DisAblePull",0.7f);
        
    }

    public void OrangePressed()
    {
        button1.SetActive(false);
        balls[count].GetComponent<Collider>().enabled = false;
        
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheck();
        Invoke("DisAblePull",0.7f);
        
    }

    /// <summary>
    /// Clears both the pull-lever and the dance flags, because callers may have started either one.
    /// Nearly every handler schedules this 0.7 s after its animation starts.
    /// </summary>
    public void DisAblePull()
    {
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheckFalse();
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2False();
    }

    /// <summary>
    /// Hands over the gift like EnableGift but changes no animator layer.
    /// </summary>
    public void EnableAnimalGift()
    {
        GiftPicks[GiftCount].SetActive(false);
        gameplay.SelectedCar.GetComponent<assetEnable>().GiftEnable(GiftCount);
    }
    
    /// <summary>
    /// Layer 3 at full weight is the two-hand hold that DisableGift later resets.
    /// </summary>
    public void EnableGift()
    {
        GiftPicks[GiftCount].SetActive(false);
        gameplay.SelectedCar.GetComponent<Animator>().SetLayerWeight(3,1);
        gameplay.SelectedCar.GetComponent<assetEnable>().GiftEnable(GiftCount);
    }
    
    
    /// <summary>
    /// Layer 4 is the one-hand hold. DisableGift does not reset it, so the callers set its weight
    /// back to zero themselves.
    /// </summary>
    public void EnableGiftOneHand()
    {
        GiftPicks[GiftCount].SetActive(false);
        gameplay.SelectedCar.GetComponent<Animator>().SetLayerWeight(4,1);
        gameplay.SelectedCar.GetComponent<assetEnable>().GiftEnable(GiftCount);
    }
    /// <summary>
    /// GiftCount advances only here, so each put-down closes out the gift picked before it.
    /// </summary>
    public void DisableGift()
    {
        GiftPut[GiftCount].SetActive(true);
        gameplay.SelectedCar.GetComponent<Animator>().SetLayerWeight(3,0);
        gameplay.SelectedCar.GetComponent<assetEnable>().GiftDisable(GiftCount);
        GiftCount++;
    }

    public GameObject[] Children;
    public int GiftCount;
    /// <summary>
    /// Reports failure to the shared GamePlay.
    /// </summary>
    public void LevelFail()
    {
        
        gameplay.GameOver();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
