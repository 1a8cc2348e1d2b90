/*
 * Picks which ConsoliAds interstitial index to show, using counters kept on GameManager.Instance
 * so the rotation carries over between calls. Ads alternates between indices 0 and 1, and VideoAds
 * steps through indices 2, 3 and 4 with its own counter. When AdLimit has reached 2, VideoAds
 * calls Ads instead and starts the limit again from 0.
 */
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public static void Ads()
    {
        // AdsCount goes 0 to 1 and back to 0; any other value makes the call do nothing.
        if (GameManager.Instance.AdsCount == 0)
        {
            print("Admob");
            ConsoliAds.Instance.ShowInterstitial(0);
            GameManager.Instance.AdsCount++;
        }
        else if (GameManager.Instance.AdsCount == 1)
        {
            print("Chartboost");
            ConsoliAds.Instance.ShowInterstitial(1);
            GameManager.Instance.AdsCount = 0;
        }
    }

    public static void VideoAds()
    {
        // Example from AdLimit 0: the first call shows a video index and sets AdLimit to 1, the
        // second sets it to 2, and the third shows an Ads interstitial and resets it to 0.
        if (GameManager.Instance.AdLimit < 2)
        {

            if (GameManager.Instance.VideoAds_Count == 0)
            {
                ConsoliAds.Instance.ShowInterstitial(2);
                GameManager.Instance.AdLimit += 1;
                GameManager.Instance.VideoAds_Count += 1;
            }
            else if (GameManager.Instance.VideoAds_Count == 1)
            {
                ConsoliAds.Instance.ShowInterstitial(3);
                GameManager.Instance.AdLimit += 1;
                GameManager.Instance.VideoAds_Count += 1;
            }
           
            else if (GameManager.Instance.VideoAds_Count == 2)
            {
                ConsoliAds.Instance.ShowInterstitial(4);
                GameManager.Instance.AdLimit += 1;
                GameManager.Instance.VideoAds_Count = 0;
            }
        }
        else
        {
            Ads();
            GameManager.Instance.AdLimit = 0;
        }
    }
}
