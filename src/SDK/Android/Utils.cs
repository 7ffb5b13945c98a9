/*
 * Holds the fully qualified Java names that the Android clients and proxies pass to
 * AndroidJavaClass and AndroidJavaProxy; each name must match a class in the Android build.
 */
namespace SDK.Android
{
	/// <summary>
	/// Java class names used by the bridge.
	/// </summary>
	internal class Utils
	{
		public const string SDKClassName = "a.a.B";

		public const string AdsClassName = "a.a.AdConfig";

		public const string AdsListenerClassName = "a.a.AdsListener";

		public const string SDKListenerClassName = "a.a.RequestListener";

		public const string AdSettingClassName = "com.facebook.ads.AdSettings";

		/// <summary>
		/// Used only to read the static currentActivity field that the clients pass along to Java.
		/// </summary>
		public const string UnityActivityClassName = "com.unity3d.player.UnityPlayer";
	}
}
