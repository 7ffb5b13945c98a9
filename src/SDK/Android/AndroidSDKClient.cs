/*
 * Implements SDKClient over two Java classes. startSDK calls the SDK class with the activity and
 * an SDKListener proxy, and the exit and default-ad calls go to the ads class. The activity is
 * read once, when the client is built.
 */
using SDK.Common;
using UnityEngine;

namespace SDK.Android
{
	internal class AndroidSDKClient : SDKClient
	{
		public AndroidSDKClient(ISDKListener listener)
		{
			this.listener = listener;
			this.activity = new AndroidJavaClass(Utils.UnityActivityClassName).GetStatic<AndroidJavaObject>("currentActivity");
			this.sdk = new AndroidJavaClass(Utils.SDKClassName);
			this.ads = new AndroidJavaClass(Utils.AdsClassName);
		}

		public void startSDK()
		{
			// The finish and error callbacks come back through this proxy, so ISDKListener events
			// can only fire after startSDK.
			this.sdk.CallStatic("a", new object[]
			{
				this.activity,
				3,
				new SDKListener(this.listener)
			});
		}

		public void exitApp()
		{
			this.ads.CallStatic("onBackPress", new object[]
			{
				this.activity
			});
		}

		/// <summary>
		/// Does nothing on Android; only DummyClient does anything with this call, and it just logs
		/// it.
		/// </summary>
		public void showTest(string str)
		{
		}

		public void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
		{
			this.ads.CallStatic("setDefaultAds", new object[]
			{
				this.activity,
				param,
				type,
				idads,
				first,
				next,
				freAds,
				freBottomAds,
				back,
				color
			});
		}

		public void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
		{
			// Uses the same Java method name as setDefaultAds but passes one argument fewer, with
			// no param, so the Java side must offer an overload that takes this argument list.
			this.ads.CallStatic("setDefaultAds", new object[]
			{
				this.activity,
				type,
				idads,
				first,
				next,
				freAds,
				freBottomAds,
				back,
				color
			});
		}

		private AndroidJavaObject activity;

		private AndroidJavaClass sdk;

		private AndroidJavaClass ads;

		private ISDKListener listener;
	}
}
