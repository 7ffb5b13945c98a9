/*
 * Implements BannerAdClient by calling static showBanner and hideBanner on the Java ads class,
 * with the Unity activity that the constructor reads once.
 */
using SDK.Common;
using UnityEngine;

namespace SDK.Android
{
	internal class AndroidBannerAdClient : BannerAdClient
	{
		public AndroidBannerAdClient()
		{
			this.activity = new AndroidJavaClass(Utils.UnityActivityClassName).GetStatic<AndroidJavaObject>("currentActivity");
			this.ads = new AndroidJavaClass(Utils.AdsClassName);
		}

		/// <summary>
		/// These are explicit interface implementations, so they can only be reached through a
		/// BannerAdClient reference, which is what BannerAdControl holds.
		/// </summary>
		void BannerAdClient.showBanner(int position)
		{
			this.ads.CallStatic("showBanner", new object[]
			{
				this.activity,
				position
			});
		}

		void BannerAdClient.hideBanner()
		{
			this.ads.CallStatic("hideBanner", new object[]
			{
				this.activity
			});
		}

		private AndroidJavaObject activity;

		private AndroidJavaClass ads;
	}
}
