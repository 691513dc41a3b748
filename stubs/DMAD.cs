// Stand-in for the DMAD ad service, which cannot be had here: there is no ad network, so a request
// for an interstitial is only printed.
using UnityEngine;

public class DMAD
{
    public static DMAD Instance { get; } = new DMAD();

    public void ShowInterstitial(string placement)
    {
        Engine.Log("ad requested: " + placement);
    }
}
