/*
 * Shows an Appodeal interstitial as soon as the component starts. Start registers this object as
 * the interstitial listener before calling pokaz, so the callbacks for that show come back here.
 * Every callback only writes a log line.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;
using UnityEngine.UI;

public class interappodeal : MonoBehaviour, IInterstitialAdListener
{
    void Start()
    {
        Appodeal.setInterstitialCallbacks(this);
        Debug.Log("Rewarded1");
        pokaz();
    }
    public void pokaz()
    {
          Appodeal.show(Appodeal.INTERSTITIAL);
    }




    //Inter
    public void onInterstitialLoaded(bool isPrecache)
    {
        Debug.Log("Interstitial loaded");
    }

    /// <summary>
    /// None of these callbacks retries a load or changes any state.
    /// </summary>
    public void onInterstitialFailedToLoad()
    {
        Debug.Log("Interstitial failed to load");
    }

    public void onInterstitialShown()
    {
        Debug.Log("Interstitial opened");
    }

    public void onInterstitialClicked()
    {
        Debug.Log("Interstitial clicked");
    }

    public void onInterstitialClosed()
    {
        Debug.Log("Interstitial closed");
    }
}
