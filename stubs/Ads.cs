// Stand-ins for the two ad SDKs' wrappers: AdsController and AdmobScript (AdMob banners and
// interstitials) and UnityAdsHelper (Unity Ads). No ad is shown: each call prints one line naming
// the ad it would show or hide. The instances exist without any scene object.

public class AdsController
{
    public static AdsController instance = new AdsController();

    public void ShowBannerTL()
    {
        Console.WriteLine("Ad: banner shown at the top left");
    }
}

public class AdmobScript
{
    public static AdmobScript instance = new AdmobScript();

    public void HideBannerView()
    {
        Console.WriteLine("Ad: banner hidden");
    }

    public void ShowInterstital()
    {
        Console.WriteLine("Ad: interstitial shown");
    }
}

public static class UnityAdsHelper
{
    public static void ShowAd()
    {
        Console.WriteLine("Ad: video ad shown");
    }
}
