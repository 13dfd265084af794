/*
 * Shows the current level's number and types its help text one character at a time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LevelHelp : MonoBehaviour
{

    public GamePlay gamePlay;
    public Text LevelNo;
    public float time;
    public Text LevelHelpText;
    public string all = string.Empty;

    // Start is called before the first frame update
    void Start()
    {
        // LevelNo is zero-based, so level 0 is displayed as "Level No 1".
        LevelNo.text = "Level No " + (gamePlay.LevelNo + 1);
        all = gamePlay.LevelsInfo[gamePlay.LevelNo].LevelText;
        StartCoroutine(Animate());
    }




    IEnumerator Animate()
    {
        foreach (char C in all.ToCharArray())
        {
            LevelHelpText.text += C;
            yield return 0;
            // Each character waits one frame and then time seconds. With time 0.05 and 20
            // characters, the text takes at least 1 s.
            yield return new WaitForSeconds(time);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
