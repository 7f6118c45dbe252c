using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Raises the object one unit along its local y axis, holds it for two seconds, lowers it, holds
/// for one second, and repeats. Motion happens only while ismove and isco agree, and the coroutines
/// close the gap after their delays.
/// </summary>
public class BoxDoor : MonoBehaviour {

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
            transform.Translate(0, Time.timeScale * 0.02f, 0);
            offset += Time.timeScale * 0.02f;
            value = transform.position.y;
            // At timeScale 1, 1 / 0.02 = 50 steps up; the same number brings offset back to about
            // 0.
            if (offset >= 1)
            {
                isco = true;
                StartCoroutine(isMoveTrue());
            }
        }

        if (ismove && isco)
        {
            transform.Translate(0, -Time.timeScale * 0.02f, 0);
            offset -= Time.timeScale * 0.02f;
            value = transform.position.y;
            if (offset <= 0f)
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
