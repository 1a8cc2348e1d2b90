// Stand-in for the ConsoliAds SDK, an ad network (ads are not rebuilt): it prints the slot that
// would show an ad.
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    // The ad placements.
    public string[] sceneList = { "placement0", "placement1", "placement2" };

    public void ShowInterstitial(int slot) => Debug.Log("ConsoliAds: interstitial shown in slot " + slot);
    public void ShowRewardedVideo(int slot) => Debug.Log("ConsoliAds: rewarded video shown in slot " + slot);
    public bool IsRewardedVideoAvailable(int slot) => slot < sceneList.Length;
}
