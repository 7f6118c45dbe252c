using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Swaps which pair of children is visible, showing 1 and 2 or 3 and 4, with a one-second wait
/// before each swap. Child 0 is never touched, and the object needs at least five children.
/// </summary>
public class OpenDoor : MonoBehaviour {

    // Use this for initialization
    bool isOpen;
    void Start () {
        isOpen = false;
	}
	
	// Update is called once per frame
	void Update () {
		// A new coroutine starts each frame while isOpen is unchanged. The flag changes only when
		// one of them finishes its wait.
		if(isOpen == false)
        {
            StartCoroutine(open());
        }
        else if(isOpen == true)
        {
            StartCoroutine(close());
        }
	}

    IEnumerator open()
    {
        yield return new WaitForSeconds(1f);
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(true);
        transform.GetChild(4).gameObject.SetActive(true);
        isOpen = true;
    }

    IEnumerator close()
    {
        yield return new WaitForSeconds(1f);
        transform.GetChild(3).gameObject.SetActive(false);
        transform.GetChild(4).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(2).gameObject.SetActive(true);
        isOpen = false;
    }
}
