// Stand-in for the ad service's controller (interstitials and reward videos). No ad network is reached and no
// ad is shown: each call is only counted and printed, and no reward is ever granted.
using UnityEngine;

public class AdsController
{
    public static AdsController mInstance = new AdsController();

    static AdsController()
    {
        StandIn.Resetting += () => mInstance = new AdsController();
    }

    // Set by the game when an interstitial should be shown at the next chance.
    public bool needShowInterstitial;

    public int initUICount { get; private set; }
    public int watchVideoPanelCount { get; private set; }
    public int interstitialCount { get; private set; }

    public void InitUI()
    {
        initUICount++;
        Debug.Log("Ads: InitUI (no ad service)");
    }

    public void OpenWatchVideoPanel()
    {
        watchVideoPanelCount++;
        Debug.Log("Ads: OpenWatchVideoPanel (no video, no reward)");
    }

    public void ShowInterstitial(int interval)
    {
        interstitialCount++;
        Debug.Log("Ads: ShowInterstitial(" + interval + ") (no ad shown)");
    }
}
