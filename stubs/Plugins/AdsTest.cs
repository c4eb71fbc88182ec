// Plain stand-in for the ad and store service (interstitials, the store's more-apps and rate pages):
// it shows nothing and says what it would do.
using UnityEngine;

public class AdsTest : MonoBehaviour
{
    public static void _ShowAdmobIntertitial() { Debug.Log("AdsTest: interstitial (none shown)"); }
    public static void MoreApps() { Debug.Log("AdsTest: more apps page"); }
    public static void RateUs() { Debug.Log("AdsTest: rate us page"); }
}
