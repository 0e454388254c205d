// Stand-in for Unity's Android activity holder (not Unity): the activity the ad SDK is handed.
namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static object currentActivity = new UnityPlayer();
    }
}
