// Stand-ins for the two ad services, Unity Ads and Google Mobile Ads: there is no ad network here, so
// each prints that its ad would show.
using UnityEngine;

public class UnityAdsImplement : MonoBehaviour
{
    public void showAd()
    {
        Debug.Log("ad: a video ad would show");
    }
}

public class GoogleMobileAdsImplement : MonoBehaviour
{
    public void ShowInterstitial()
    {
        Debug.Log("ad: an interstitial ad would show");
    }
}
