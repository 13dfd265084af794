/*
 * Acts as a trigger zone that shows Button while the player is inside. The click handlers start an
 * animation on gameplay.SelectedCar, hide the button and schedule timed steps with Invoke. These
 * steps are an asset swap (DisAblePull, EnablePull, BusLevel or WaterHandler), an ending scene
 * (EndEnimCall or EndEnimCallDog) and GameComplete, which restores the controls and calls
 * gameplay.LevelComplete. Button1Click and Button4Click instead activate NextEnable and leave the
 * timer running. When door is set, Update ties the trigger to DoorOpen.doorStatus.
 */
using UnityEngine;

public class finalGamecpomplete : MonoBehaviour
{
    public GameObject Button;
    public GameObject Asset;
    public GameObject NextEnable;
    public GamePlay gameplay;
    /// <summary>
    /// Must be an object tagged "Sound" with an AudioSource. EndEnimCall plays it and GameComplete
    /// stops it.
    /// </summary>
    GameObject Sound;
    public GameObject EndEnim;
    public Transform position;
    public bool door;
    public GameObject Door;

    // Use this for initialization
    void Start () 
	{
        Sound = GameObject.FindWithTag("Sound");
        // This runs even when door is false, so a DoorOpen must exist in the scene.
        // FindObjectOfType returns null otherwise, and reading .gameObject would then throw.
        Door = FindObjectOfType<DoorOpen>().gameObject;
	}

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Button.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Button.SetActive(true);
        }
    }

    public void ButtonClick()
    {
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheck();
        gameplay.Timer = false;
        Button.SetActive(false);
        // Timeline from the click: at 0.5 s the asset swaps to the hero, at 2 s the ending scene
        // starts, and at 5 s the level completes.
        Invoke("DisAblePull", 0.5f);
        Invoke("EndEnimCall", 2f);
        Invoke("GameComplete", 5f);
    }

    public void Button1Click()
    {
        
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheck();
        Button.SetActive(false);
        Invoke("DisAblePull", 0.7f);
        NextEnable.SetActive(true);
    }

    public void Button4Click()
    {
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2True();
        Button.SetActive(false);
        Invoke("DisAblePull", 0.7f);
        NextEnable.SetActive(true);

    }

    public void Button5Click()
    {
       
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2True();
        gameplay.Timer = false;
        Button.SetActive(false);
        // Uses EnablePull, the reverse swap, which shows Asset again and hides the hero's copy.
        Invoke("EnablePull", 0.7f);
        Invoke("EndEnimCall", 2f);
        Invoke("GameComplete", 5f);
     
    }

    public void Button6Click()
    {
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2True();
        gameplay.Timer = false;
        Button.SetActive(false);
        Invoke("DisAblePull", 0.7f);
        Invoke("EndEnimCallDog", 1.5f);
        // The ending uses EndEnimCallDog, and the level completes 15 s after the click.
        Invoke("GameComplete", 15f);  
    }

    public void Button7Click()
    {

        Button.SetActive(false);
        Asset.SetActive(false);
        gameplay.Timer = false;
        // No hero animation here; Asset is hidden immediately and the ending starts 0.1 s later.
        Invoke("EndEnimCallDog", 0.1f);
        Invoke("GameComplete", 6f);
    }

    public  void Button8Click()
    {
        Button.SetActive(false);
        Asset.SetActive(false);
        gameplay.Timer = false;
        // This path shows the ending but schedules no GameComplete; gameplay.EnableButtonScren is
        // called instead.
        gameplay.EnableButtonScren();
        Invoke("EndEnimCallDog", 0.1f);
    }
    
    public void Button9Click()
    {
        Button.SetActive(false);
        Asset.SetActive(false);
        gameplay.Timer = false;
        Invoke("EndEnimCallDog", 0.1f);
        Invoke("GameComplete", 8f);
    }
    
    public void HandleObject()
    {
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheck();
        gameplay.Timer = false;
        Button.SetActive(false);
        // BusLevel runs at 0.5 s and destroys Asset 5 s after that, 5.5 s from the click.
        Invoke("BusLevel", 0.5f);
        Invoke("EndEnimCall", 3f);
        Invoke("GameComplete", 15f);
    }


    public void FireWashHandler()
    {
     
        gameplay.SelectedCar.GetComponent<HeroCtrl>().FireExtenguisher();

        gameplay.Timer = false;
        Button.SetActive(false);
        // 0.5 s after the extinguisher animation starts, WaterHandler hides Asset and turns on the
        // hero's water particles.
        Invoke("WaterHandler", 0.5f);
        Invoke("EndEnimCall", 2f);
        Invoke("GameComplete", 5f);
    }

    public void WaterHandler()
    {
        Asset.SetActive(false);
        gameplay.SelectedCar.GetComponent<assetEnable>().WaterParticlesEnable();
    }

    public void EnablePull()
    {
        Asset.SetActive(true);
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheckFalse();
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2False();
        gameplay.SelectedCar.GetComponent<assetEnable>().DisAbleAsset();
    }

    public void Button2Click()
    {
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheck();
        gameplay.Timer = false;
        Button.SetActive(false);
        Invoke("EnablePull", 0.7f);
        Invoke("EndEnimCall", 2f);
        Invoke("GameComplete", 5f);
    }

    public void BusLevel()
    {
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheckFalse();
        // A static flag, so it affects every AnimatorEnabler rather than one instance.
        AnimatorEnabler.Enabele = true;
        Invoke("DestroyAsset", 5f);
    }

    
    void DestroyAsset()
    {
        Destroy(Asset);
    }

    public void DisAblePull()
    {
        // Asset is destroyed, not hidden, and then the hero activates its own asset for the
        // current level.
        Destroy(Asset);
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doPullLeverCheckFalse();
        gameplay.SelectedCar.GetComponent<HeroCtrl>().doDance2False();
        gameplay.SelectedCar.GetComponent<assetEnable>().EnableAsset();
    }

    public void EndEnimCall()
    {
        Sound.GetComponent<AudioSource>().Play();
        gameplay.FightControl.SetActive(false);
        gameplay.Camera.SetActive(false);
        // The hero is moved to the pose of position before EndEnim is shown.
        gameplay.SelectedCar.transform.position = position.position;
        gameplay.SelectedCar.transform.rotation = position.rotation;
        EndEnim.SetActive(true);
    }

    public void EndEnimCallDog()
    {
        gameplay.FightControl.SetActive(false);
        gameplay.Camera.SetActive(false);
        // Unlike EndEnimCall, the hero is deactivated instead of repositioned and no sound starts.
        gameplay.SelectedCar.SetActive(false);
        EndEnim.SetActive(true);
    }

    public void GameComplete()
    {
        // Undoes EndEnimCall except for the hero's pose; a hero deactivated by EndEnimCallDog
        // stays inactive here.
        Sound.GetComponent<AudioSource>().Stop();
        EndEnim.SetActive(false);
        gameplay.FightControl.SetActive(true);
        gameplay.Camera.SetActive(true);
        gameplay.LevelComplete();
    }

	// Update is called once per frame
	void Update ()
    {
        if (door)
        {
            if (Door.GetComponent<DoorOpen>().doorStatus)
            {
                // With door set, the trigger follows doorStatus every frame.
                gameObject.GetComponent<Collider>().enabled = true;
            }
            else
            {
                gameObject.GetComponent<Collider>().enabled = false;
                // Hidden here too, so the button does not stay visible while the trigger is
                // switched off.
                Button.SetActive(false);
            }
        }
	}
}
