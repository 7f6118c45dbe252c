using UnityEngine;

public class LevelImages : MonoBehaviour {

    public GameObject Levels;

    // Use this for initialization
    void Start () {
        // A missing key reads as 0, so the loop hides nothing.
        LevelsUnlock(PlayerPrefs.GetInt("levels"));
       
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void LevelsUnlock(int unlockedLevels)
    {
        for(int i=2; i<=unlockedLevels ; i++)
        {
            // Level i's lock image is child i + 18. For example, level 2 hides child 20.
            Levels.transform.GetChild(i + 18).gameObject.SetActive(false);
        }
    }

}
