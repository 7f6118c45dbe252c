/*
 * Decides when a level is won from a bottle count and records progress. Start takes the count from
 * the Bottles array, and the public counter can then be changed from outside. Each frame the count
 * is copied to a static field for the HUD and checked against the current level's target. On
 * success the game is paused, the complete panel is shown, and the stored unlock level is raised.
 */
using UnityEngine;

public class BottleCountForLevelComplete : MonoBehaviour {
    public GameObject[] Bottles;
    public int bottleCounter;
    public GameObject LevelCompletePanel;
    // Use this for initialization
    void Start () {

        // Starting count is the number of assigned bottles; an empty array means the count starts
        // at 0.
        bottleCounter =  Bottles.Length;
       

    }
	
	// Update is called once per frame
	void Update () {
        
        Debug.Log("Bottles  "+ bottleCounter);
        // Published every frame so the HUD script can show it without a reference to this
        // component.
        BulletsCountForLevelFail.BottleCount = bottleCounter;
        bottleCounting();
	}

    void bottleCounting()
    {
        // Most levels are won at zero bottles left, but some are won with bottles still standing.
        // Levels outside 1 to 20 match no case and can never complete here.
        switch (MainMenu.levelNo)
        {
            case 1:
                if(bottleCounter == 0)
                {
                    // Setting timeScale to 0 freezes all the timeScale-scaled movers and
                    // WaitForSeconds timers; Update itself keeps being called.
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 2:
                if (bottleCounter == 0)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 3:
                if (bottleCounter == 0)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 4:
                if (bottleCounter == 0)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 5:
                // Level 5 completes with one bottle or fewer left; the HUD subtracts 1 for this
                // level, so 1 remaining shows as "00".
                if (bottleCounter <= 1)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 6:
                // Same result as the other zero-target levels, since a counter at or below zero
                // both match.
                if (bottleCounter <= 0)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 7:
                if (bottleCounter == 0)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 8:
                if (bottleCounter == 0)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 9:
                // Level 9 needs exactly one bottle left, matching the HUD's minus-1 display.
                if (bottleCounter == 1)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 10:
                if (bottleCounter == 0)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 11:
                if (bottleCounter == 0)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 12:
                if (bottleCounter == 0)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 13:
                if (bottleCounter == 0)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 14:
                if (bottleCounter == 0)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 15:
                if (bottleCounter == 0)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 16:
                if (bottleCounter == 0)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 17:
                if (bottleCounter == 0)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 18:
                // Level 18 needs exactly two left; the HUD subtracts 2, so it shows "00" at this
                // point.
                if (bottleCounter == 2)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 19:
                if (bottleCounter == 0)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

            case 20:
                if (bottleCounter == 0)
                {
                    Time.timeScale = 0;
                    LevelCompletePanel.SetActive(true);
                }
                break;

        }

        // A completed level unlocks the next one in the level menu, up to the last, level 20.
        if (LevelCompletePanel.activeSelf && MainMenu.levelNo < 20 && PlayerPrefs.GetInt("levels") <= MainMenu.levelNo)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so first clearing level 1 stores 2.
            // Finishing level 3 with 5 stored leaves 5, so replaying never lowers progress. After
            // the write the stored value exceeds levelNo, so later frames do not write again.
            PlayerPrefs.SetInt("levels", MainMenu.levelNo + 1);
        }
    }

}
