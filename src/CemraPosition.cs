/*
 * Places this object at a fixed world position chosen by the current level number, once at scene
 * start.
 */
using UnityEngine;

public class CemraPosition : MonoBehaviour {

    public Camera cam;

    // Use this for initialization
    void Start()
    {
        // Runs once in Start, so a level number changed later in the same scene does not move it.
        CamPosition();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void CamPosition()
    {
        // Moves this script's own transform, not the cam field. Several levels reuse a spot: 7, 17
        // and 19 share one, as do 10 and 15, 13 and 20, and 16 and 18. Every position sits near y
        // 200.95, and levels outside 1 to 20 leave the placement unchanged.
        switch (MainMenu.levelNo)

        {
            case 1:
                transform.position = new Vector3(51.520f, 200.956f, 32.211f);
                break;
            case 2:
                transform.position = new Vector3(180.87f, 200.956f, 32.211f);
                break;
            case 3:
                transform.position = new Vector3(336.630f, 200.956f, 32.211f);
                break;
            case 4:
                transform.position = new Vector3(532.650f, 200.956f, 32.211f);
                break;
            case 5:
                transform.position = new Vector3(710.630f, 200.956f, 32.211f);
                break;
            case 6:
                transform.position = new Vector3(864.81f, 200.95f, 31.84f);
                break;
            case 7:
                transform.position = new Vector3(1070.30f, 200.95f, 31.84f);
                break;
            case 8:
                transform.position = new Vector3(532.9f, 200.95f, 31.84f);
                break;
            case 9:
                transform.position = new Vector3(1298.30f, 200.95f, 32.1213f);
                break;
            case 10:
                transform.position = new Vector3(1497.2f, 200.95f, 22.7f);
                break;
            case 11:
                transform.position = new Vector3(1694.80f, 200.95f, 32.95f);
                break;
            case 12:
                transform.position = new Vector3(41.11f, 200.95f, 31.84f);
                break;
            case 13:
                transform.position = new Vector3(62.43f, 200.95f, 307.92f);
                break;
            case 14:
                transform.position = new Vector3(710.78f, 200.95f, 32.24f);
                break;
            case 15:
                transform.position = new Vector3(1497.2f, 200.95f, 22.7f);
                break;
            case 16:
                transform.position = new Vector3(255.6f, 200.95f, 243.7f);
                break;
            case 17:
                transform.position = new Vector3(1070.30f, 200.95f, 31.84f);
                break;
            case 18:
                transform.position = new Vector3(255.6f, 200.95f, 243.7f);
                break;
            case 19:
                transform.position = new Vector3(1070.30f, 200.95f, 31.84f);
                break;
            case 20:
                transform.position = new Vector3(62.43f, 200.95f, 307.92f);
                break;
        }
    }
}
