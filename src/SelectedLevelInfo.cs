/*
 * Holds the serializable settings for one level, which GamePlay keeps in its LevelsInfo list;
 * LevelHelp reads LevelText from it.
 */
using UnityEngine;

[System.Serializable]
public class SelectedLevelInfo
{
    public Transform position;
    
    public float Time;
    public GameObject StartingEnim;
    public bool FreezePosition;
    public bool hit;

    public float TotalPaper;
    public float PaperRequiredCollision;
    public bool orangeFight;

    

    public bool CarControl;
    public bool FlyingContol;
    public bool SimpleContol;
    public string LevelText;
    /// <summary>
    /// The class is not a MonoBehaviour and these methods are private, so nothing calls Start or
    /// Update.
    /// </summary>
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
