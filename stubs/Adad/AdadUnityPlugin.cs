// Stand-in for the Adad ad SDK's Java side (not the SDK): no network, no ads, no payment. It keeps
// whether a banner is shown, writes a line for what a phone would show, and answers the listener.
using UnityEngine;

namespace ir.adad.client
{
    public class AdadUnityPlugin
    {
        static readonly AdadUnityPlugin instance = new AdadUnityPlugin();
        public bool bannerShown;
        AndroidJavaProxy interstitial;

        public static AdadUnityPlugin getInstance() => instance;

        public void initializeAdad(object activity) => Debug.Log("Adad: initialized");

        public void createBannerAds(object activity, string horizontal, string vertical, AndroidJavaProxy listener)
        {
            bannerShown = true;
            Debug.Log("Adad: banner ad shown at " + horizontal + " " + vertical);
            listener.Invoke("onAdLoaded", new object[0]);
        }

        public void disableBannerAds()
        {
            bannerShown = false;
            Debug.Log("Adad: banner ad hidden");
        }

        public void enableBannerAds()
        {
            bannerShown = true;
            Debug.Log("Adad: banner ad shown");
        }

        public void prepareInterstitial(AndroidJavaProxy listener)
        {
            interstitial = listener;
            Debug.Log("Adad: interstitial ad prepared");
            listener.Invoke("onAdLoaded", new object[0]);
        }

        public void showInterstitial(object activity)
        {
            Debug.Log(interstitial != null ? "Adad: interstitial ad shown" : "Adad: no interstitial ad prepared");
            interstitial = null;
        }
    }
}
