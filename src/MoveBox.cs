/*
 * Slides the object back and forth along its local x axis with no pause, 0.05 per scaled frame.
 * offset runs from about 0.5 to 6.5, so each leg covers about 6 units after the first.
 */
using UnityEngine;

public class MoveBox : MonoBehaviour {
    // Use this for initialization
    float offset;
    bool ismove;

    void Start()
    {
        ismove = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (!ismove)
        {
            transform.Translate(-Time.timeScale* 0.05f, 0, 0);
            offset += Time.timeScale * 0.05f;
            if (offset >= 6.5)
            {
                ismove = true;
            }
        }

        // Runs in the same frame as the turn above, so that frame moves out and straight back.
        if (ismove)
        {
            transform.Translate(Time.timeScale * 0.05f, 0, 0);
            offset -= Time.timeScale * 0.05f;
            if (offset <= 0.5)
            {
                ismove = false;
            }
        }
        print(offset);
    }
}
