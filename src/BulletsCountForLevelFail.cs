/*
 * Writes the static bottle and bullet counts into two UI Text fields every frame, padded to two
 * digits.
 */
using UnityEngine.UI;
using UnityEngine;

public class BulletsCountForLevelFail : MonoBehaviour {

    public static int bulletCount, BottleCount;

    public Text Bottles, Bullets;

    // Use this for initialization
    void Start () {
       
    }
	
	// Update is called once per frame
	void Update () {
        Debug.Log("Bullets  "+ bulletCount);
        // Subtracts the bottles a level may leave standing (1 on levels 5 and 9, 2 on 18), so the
        // display reads "00" when that level's completion check passes.
        if (MainMenu.levelNo == 5)
        {
            Bottles.text = (BottleCount - 1).ToString("00");

        }
        else if (MainMenu.levelNo == 9)
        {
            Bottles.text = (BottleCount - 1).ToString("00");
        }
        else if (MainMenu.levelNo == 18)
        {
            Bottles.text = (BottleCount - 2).ToString("00");
        }
        else
        {
            Bottles.text = BottleCount.ToString("00");
        }
        Bullets.text = bulletCount.ToString("00");
	}
}
