using UnityEngine;

/// <summary>
/// Drives the hero's Animator bools for the level actions and switches its hit collider.
/// </summary>
public class HeroCtrl : MonoBehaviour
{
    public bool CheckRotationLimit;
    public Collider HitBox;
    public RuntimeAnimatorController StandingThrow;

    void Start()
    {

    }

    public void ThrowEnable()
    {
        GetComponent<Animator>().SetBool("Throw", true);
    }

    public void ThrowDisable()
    {
        GetComponent<Animator>().SetBool("Throw", false);
    }

    public void doPullLeverCheck()
    {
        GetComponent<Animator>().SetBool("PullLever", true);
    }

    public void doPullLeverCheckFalse()
    {
        GetComponent<Animator>().SetBool("PullLever", false);
    }

    public void doDance2True()
    {
        GetComponent<Animator>().SetBool("Dance2", true);
    }

    public void doDance2False()
    {
        GetComponent<Animator>().SetBool("Dance2", false);
    }

    public void FireExtenguisher()
    {
        GetComponent<Animator>().SetBool("Fire", true);
    }

    public void HitCollider()
    {
        HitBox.enabled = true;
    }

    public void HitColliderfalse()
    {
        HitBox.enabled = false;
    }

    /// <summary>
    /// Levels where the hero stands still throw from the standing controller.
    /// </summary>
    public void ChangeAnimatorRunTime()
    {
        GetComponent<Animator>().runtimeAnimatorController = StandingThrow;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
