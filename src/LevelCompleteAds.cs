/*
 * Requests an ad every time the level-complete object is enabled.
 */
using UnityEngine;

public class LevelCompleteAds : MonoBehaviour
{
      //==== Show Ads ====//
	void OnEnable ()
	{
		AdsManager.Instance.ShowStartApp ();
    }

	void OnDisable ()
	{
		
	}
}
