using UnityEngine;
using GoogleMobileAds.Api;

public class admobe : MonoBehaviour
{
    // Made when the class loads, so they are ready before any script's Start shows them.
    public static BannerView bannerView = new BannerView();
    public static InterstitialAd interstitial = new InterstitialAd();
}
