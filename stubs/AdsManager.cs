// A plain stand-in for the ad networks (Unity Ads, AdMob, AppLovin, Heyzap, StartApp) behind the game's
// AdsManager: no ad is fetched or shown; each call logs the ad it would show or remove.
namespace UnityEngine.Advertisements
{
    public class AdsManager
    {
        public static readonly AdsManager Instance = new AdsManager();

        static void Show(string ad) => Debug.Log("Ad shown: " + ad);

        static void Remove(string ad) => Debug.Log("Ad removed: " + ad);

        public void nativeadd() => Show("native large");

        public void nativeadddestroy() => Remove("native large");

        public void nativeaddSmallTopMiddle() => Show("native small top middle");

        public void destroyNativeaddSmallTopMiddle() => Remove("native small top middle");

        public void nativeaddMediumLeftTop() => Show("native medium left top");

        public void destroymediumlefttop() => Remove("native medium left top");

        public void nativeaddMediumRightTop() => Show("native medium right top");

        public void destroyNativeaddMediumRightTop() => Remove("native medium right top");

        public void nativeaddLarge() => Show("native large");

        public void Nativealargedestroy() => Remove("native large");

        public void showAdmobInterstitial() => Show("interstitial (AdMob)");

        public void ShowUnityAdmobApplovin() => Show("interstitial (Unity, AdMob, AppLovin)");

        public void ShowUnityApplovinHeyzappStartApp() => Show("interstitial (Unity, AppLovin, Heyzap, StartApp)");

        public void ShowUnityHeyzappapplovinStartapp() => Show("interstitial (Unity, Heyzap, AppLovin, StartApp)");
    }
}
