// Stand-ins for the ad managers: each call only logs which ad was asked for and its code.
using UnityEngine;

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();

    public void HideBanner() => Debug.Log("AdsManager: HideBanner");
    public void ShowInterstitial() => Debug.Log("AdsManager: ShowInterstitial");
    public void ShowUnityRewardedAdd() => Debug.Log("AdsManager: ShowUnityRewardedAdd");
}

public class AdsManager2
{
    public enum VIDEO_TYPE_INDEX { VIDEO_INDEX0, VIDEO_INDEX1 }
    public enum PLAQUE_TYPE_INDEX { PLAQUE_INDEX4 = 4 }

    public static AdsManager2 Instance = new AdsManager2();

    public void playFullVideoAds(GameObject target, string tag, int index) => Debug.Log("AdsManager2: playFullVideoAds " + index);
    public void playVideoAds(GameObject target, string tag, VIDEO_TYPE_INDEX index) => Debug.Log("AdsManager2: playVideoAds " + (int)index);
    public void playPlaqueAds(GameObject target, string tag, PLAQUE_TYPE_INDEX index) => Debug.Log("AdsManager2: playPlaqueAds " + (int)index);
}
