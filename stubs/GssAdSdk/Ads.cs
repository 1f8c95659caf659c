// Stand-in for the ad SDK (GssAdSdk): ads are not rebuilt. Each call writes one line to the
// player log and shows nothing. There is no ad server, so a config request reports failure.
using UnityEngine;

namespace GssAdSdk
{
    /// <summary>What a NetworkHandler reports the config request to.</summary>
    public abstract class GSSNetworkHandlerDelegate : MonoBehaviour
    {
        public abstract void NetworkCallFailure(string errorMsg);
        public abstract void NetworkCallSuccess(string data);
    }

    public class NetworkHandler
    {
        readonly GSSNetworkHandlerDelegate handlerDelegate;
        public NetworkHandler(GSSNetworkHandlerDelegate handlerDelegate) { this.handlerDelegate = handlerDelegate; }

        internal void RequestConfig(string package)
        {
            Debug.Log("ad: config request for " + package + " failed: no ad server");
            handlerDelegate.NetworkCallFailure("no ad server");
        }
    }

    public static class TenlogixAds
    {
        public const int ScreenOrientation_Landscape = 2;
        public static bool tenlogixAdsSdk_initialized;

        public static void setConfig(bool testMode, string package, string appName, string version, NetworkHandler handler, int orientation)
        {
            Debug.Log("ad: setConfig " + appName + " " + version);
            handler.RequestConfig(package);
        }

        public static void init(string config)
        {
            Debug.Log("ad: init with " + (config ?? "no config"));
            tenlogixAdsSdk_initialized = true;
        }
    }

    public enum MoPubAdPosition { TopLeft }

    public static class MoPubAds
    {
        public static string _bannerAdUnitId = "banner";
        public static string _interstitialOnGpEndId = "interstitialOnGpEnd";
        public static string _interstitialOnExit = "interstitialOnExit";
        public static string _interstitialOnSelectionId = "interstitialOnSelection";
        public static string _interstitialOnVideo = "rewardVideo";

        public static void initBanner(string adUnitId, MoPubAdPosition position) => Debug.Log("ad: initBanner " + adUnitId + " " + position);
        public static void showBanner() => Debug.Log("ad: showBanner");
        public static void hideBanner() => Debug.Log("ad: hideBanner");
        public static void loadAd(string adUnitId) => Debug.Log("ad: loadAd " + adUnitId);
        public static void showAd(string adUnitId) => Debug.Log("ad: showAd " + adUnitId);
        public static void initializeRewardVideo(string adUnitId) => Debug.Log("ad: initializeRewardVideo " + adUnitId);
        public static void requestRewardVideo(string adUnitId) => Debug.Log("ad: requestRewardVideo " + adUnitId);
        public static void showRewardVideo(string adUnitId) => Debug.Log("ad: showRewardVideo " + adUnitId);
    }
}
