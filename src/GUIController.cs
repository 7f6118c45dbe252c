/*
 * Handlers for the in-game buttons: restart, pause, resume, next level, main menu, and closing the
 * task panel. Each plays the AudioSource on this object first. Handlers that leave the scene reset
 * Time.timeScale to 1, since a timeScale of 0 left by pausing or level completion would carry into
 * the loaded scene. Restart, Pause, Next and Menu also request an ad.
 */
using UnityEngine;

public class GUIController : MonoBehaviour {

    public GameObject pausePane, Tasks;
    public AudioClip myaudio;
    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void Restart()
    {
        GetComponent<AudioSource>().Play();
        // Reloads the current scene; its scripts read MainMenu.levelNo again in Start.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
        AdsManager.Instance.ShowStartApp();
    }

    public void Pause()
    {
        GetComponent<AudioSource>().Play();
        // Freezes all timeScale-scaled movement and timers until Resume.
        Time.timeScale = 0;
        pausePane.SetActive(true);
        AdsManager.Instance.ShowStartApp();
    }

    public void Resume()
    {
        GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        pausePane.SetActive(false);
    }

    public void Next()
    {
        GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        // Next reloads the same scene with a higher level number, so level-dependent setup such as
        // camera position and completion targets changes. Example: finishing level 4 loads level
        // 5.
        MainMenu.levelNo++;
        Application.LoadLevel(Application.loadedLevel);
        AdsManager.Instance.ShowStartApp();
    }

    public void Menu()
    {
        GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        // Loads the scene by name, so a scene called "MainMenu" must be in the build.
        Application.LoadLevel("MainMenu");
        AdsManager.Instance.ShowStartApp();
    } 

    public void Countinue_Tasks()
    {
        GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        Tasks.SetActive(false);
        Tasks.transform.GetChild(0).gameObject.SetActive(false);
        Tasks.transform.GetChild(1).gameObject.SetActive(false);
        Tasks.transform.GetChild(2).gameObject.SetActive(false);
        Tasks.transform.GetChild(3).gameObject.SetActive(false);
        Tasks.transform.GetChild(4).gameObject.SetActive(false);
        Tasks.transform.GetChild(5).gameObject.SetActive(false);
        Tasks.transform.GetChild(6).gameObject.SetActive(false);
        Tasks.transform.GetChild(7).gameObject.SetActive(false);
        Tasks.transform.GetChild(8).gameObject.SetActive(false);
        Tasks.transform.GetChild(9).gameObject.SetActive(false);
        Tasks.transform.GetChild(10).gameObject.SetActive(false);
        Tasks.transform.GetChild(11).gameObject.SetActive(false);
        Tasks.transform.GetChild(12).gameObject.SetActive(false);
        Tasks.transform.GetChild(13).gameObject.SetActive(false);
        Tasks.transform.GetChild(14).gameObject.SetActive(false);
        Tasks.transform.GetChild(15).gameObject.SetActive(false);
        Tasks.transform.GetChild(16).gameObject.SetActive(false);
        Tasks.transform.GetChild(17).gameObject.SetActive(false);
        Tasks.transform.GetChild(18).gameObject.SetActive(false);
        Tasks.transform.GetChild(19).gameObject.SetActive(false);
    }
}
