using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Swings the object about its z axis between -36 and +36 degrees from its starting angle. It waits
/// 2 s at one end and 1 s at the other.
/// </summary>
public class Fan : MonoBehaviour {

    // Use this for initialization
    float offset, value;
    bool ismove, isco;
    void Start()
    {
        ismove = false;
        isco = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (!ismove && !isco)
        {
            transform.Rotate(0, 0, Time.timeScale * 1.2f);
            // The counter moves 0.02 for every 1.2 degrees. Going from 0 to 0.6 takes 30 frames,
            // which is 36 degrees at scale 1.
            offset += Time.timeScale * 0.02f;
            value = transform.position.y;
            if (offset >= 0.6)
            {
                isco = true;
                StartCoroutine(isMoveTrue());
            }
        }

        if (ismove && isco)
        {
            transform.Rotate(0, 0, -Time.timeScale * 1.2f);
            offset -= Time.timeScale * 0.02f;
            value = transform.position.y;
            // The return leg runs to -0.6, so the swing is symmetric about the start.
            if (offset <= -0.6)
            {
                isco = false;
                StartCoroutine(isMoveFalse());

            }
        }

        print(offset);

    }

    IEnumerator isMoveTrue()
    {
        yield return new WaitForSeconds(2f);
        ismove = true;
    }

    IEnumerator isMoveFalse()
    {
        yield return new WaitForSeconds(1f);
        ismove = false;
    }
}
