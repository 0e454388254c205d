/*
 * Connects a Unity scene to a Java ad plugin on Android through Unity's JNI wrappers. Start runs
 * Initinalize, which puts the current activity and the plugin singleton into static fields, then
 * requests a banner. The other methods pass calls on to that singleton. The fields are static and
 * shared by every instance, so setup runs once per process, and each ad method needs it to have
 * run first. Ad callbacks return through the two AndroidJavaProxy listener classes, which only
 * log.
 */
using UnityEngine;

public class AdadPlugin : MonoBehaviour {

	//access the activity
	public static AndroidJavaObject activity;

	public static AndroidJavaClass pluginClass;

	/// <summary>
	/// Stays null until Initinalize obtains the plugin instance; each ad method calls into it.
	/// </summary>
	public static AndroidJavaObject adadUnityObject = null;

	public static bool adadInitialized = false;

	void Awake() {
		Debug.Log("awake");
	}

	// Use this for initialization
	void Start () {
		print ("start");
		Initinalize();
		CreateBannerAds(new AdListener());

	}

	public void Initinalize() {
		// Because the flag is static, a second component or a second call skips the Java lookups.
		if(adadInitialized == false) {
			AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = unityPlayer.GetStatic <AndroidJavaObject>("currentActivity");
			pluginClass = new AndroidJavaClass("ir.adad.client.AdadUnityPlugin");

			if (pluginClass != null)
			{
				adadUnityObject = pluginClass.CallStatic<AndroidJavaObject>("getInstance");
				adadUnityObject.Call("initializeAdad", activity);
				// The flag is set only after both Java calls return, so an exception there leaves
				// it false and a later call tries again.
				adadInitialized = true;
			}
		}
	}

	public void CreateBannerAds(AdListener listener) {
		// Passes the activity, "center" and "top" as placement arguments, and the listener that
		// receives the banner callbacks.
		adadUnityObject.Call("createBannerAds",activity, "center", "top", listener);
	}

	public void DisableBannerAds() {
		adadUnityObject.Call("disableBannerAds");
	}

	public void EnableBannerAds() {
		adadUnityObject.Call("enableBannerAds");
	}

	public void PrepareInterstitial() {
		// A new listener is created for each preparation.
		adadUnityObject.Call("prepareInterstitial",new InterstitialAdListener());
	}

	public void ShowInterstitial() {
		adadUnityObject.Call("showInterstitial",activity);
	}
}

/// <summary>
/// Java calls these methods by name, so each must keep the name and parameters of its Java
/// callback; all of them only log.
/// </summary>
public class AdListener : AndroidJavaProxy
{

	public AdListener() : base("ir.adad.client.AdListener")
	{
	}

	void onAdLoaded()
	{
		Debug.Log("Banner ad loaded");
	}

	void onAdFailedToLoad()
	{
		Debug.Log("Banner ad failed to load");
	}

	void onMessageReceive(string message) {
		Debug.Log("Message recived: " + message);
	}

	void onRemoveAdsRequested()
	{
		Debug.Log("Banner Ad, remove ads requested");
	}

}

/// <summary>
/// Proxy for the Java interstitial listener interface; like AdListener, each method name must match the Java callback it answers.
/// </summary>
public class InterstitialAdListener : AndroidJavaProxy
{

	public InterstitialAdListener() : base("ir.adad.client.InterstitialAdListener")
	{
	}

	void onAdLoaded()
	{
		Debug.Log("Interstitial ad loaded");
	}

}
