using UnityEngine;

/// <summary>
/// The level menu. Its level buttons set the level that the gameplay scene plays, then load it.
/// </summary>
public class MainMenu : MonoBehaviour {

    public static int levelNo;

    public void PlayLevel(int level)
    {
        levelNo = level;
        Application.LoadLevel("GamePlay");
    }
}
