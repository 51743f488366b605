// Stand-in for the ad network SDK's manager (not rebuilt): it shows no ad, it only logs the one asked for.
using UnityEngine;

public class SdkMgr
{
    public static readonly SdkMgr instance = new SdkMgr();

    public void ShowAd(AdType type, string placement) => Debug.Log($"[SdkMgr] ShowAd {type} {placement}".TrimEnd());
}
