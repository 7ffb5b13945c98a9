/*
 * Picks the concrete client for each control class; every method returns the Android
 * implementation, so all ad and SDK calls go through the Java bridge.
 */
using SDK.Android;
using SDK.Common;

namespace SDK
{
	internal class SDKClientFactory
	{
		internal static SDKClient GetISDKClient(ISDKListener listener)
		{
			return new AndroidSDKClient(listener);
		}

		internal static IntertitialAdClient GetIAdClient(IAdListener listener)
		{
			return new AndroidInterstitialAdClient(listener);
		}

		internal static BannerAdClient GetIAdBannerClient()
		{
			return new AndroidBannerAdClient();
		}
	}
}
