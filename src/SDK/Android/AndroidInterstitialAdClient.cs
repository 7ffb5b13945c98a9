/*
 * Implements IntertitialAdClient by forwarding each call to static methods on the Java ads class,
 * along with the Unity activity that the constructor reads once. The IAdListener reaches Java only
 * when setAdListener runs.
 */
using SDK.Common;
using UnityEngine;

namespace SDK.Android
{
	internal class AndroidInterstitialAdClient : IntertitialAdClient
	{
		public AndroidInterstitialAdClient(IAdListener listener)
		{
			this.listener = listener;
			this.activity = new AndroidJavaClass(Utils.UnityActivityClassName).GetStatic<AndroidJavaObject>("currentActivity");
			this.ads = new AndroidJavaClass(Utils.AdsClassName);
			this.adSetting = new AndroidJavaClass(Utils.AdSettingClassName);
		}

		public void setAdListener()
		{
			// Each call wraps the listener in a new AdListener proxy; until this runs, no Java
			// callback can reach the listener.
			this.ads.CallStatic("setAdListener", new object[]
			{
				new AdListener(this.listener)
			});
		}

		public void loadAds(string param)
		{
			this.ads.CallStatic("loadAds", new object[]
			{
				param,
				this.activity
			});
		}

		public void loadAndShowAds(string param)
		{
			this.ads.CallStatic("loadAndShowAds", new object[]
			{
				param,
				this.activity
			});
		}

		public void showAds(string param)
		{
			this.ads.CallStatic("showAds", new object[]
			{
				param,
				this.activity
			});
		}

		/// <summary>
		/// The activity comes first here but after param in the load and show calls; each order has
		/// to match its Java signature.
		/// </summary>
		public void showTest(string str)
		{
			this.ads.CallStatic("showTest", new object[]
			{
				this.activity,
				str
			});
		}

		public void addDeviceTest(string str)
		{
			// Goes to the separate settings class rather than the ads class, and passes no
			// activity.
			this.adSetting.CallStatic("addTestDevice", new object[]
			{
				str
			});
		}

		private AndroidJavaObject activity;

		private AndroidJavaClass ads;

		private AndroidJavaClass adSetting;

		private IAdListener listener;
	}
}
