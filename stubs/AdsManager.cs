// A plain stand-in for the ad service behind AdsManager, which cannot be reached here: it shows no
// ad, only counts the interstitials asked for and logs a line.
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public int adsShown;

    public void ShowStartApp()
    {
        adsShown++;
        Debug.Log("Ad " + adsShown + " shown");
    }
}
