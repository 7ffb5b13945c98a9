/*
 * Implements BannerAdClient by logging each show request, with its position, and each hide request
 * to the Unity console instead of calling Java.
 */
using UnityEngine;

namespace SDK.Common
{
	internal class DummyBannerAdClient : BannerAdClient
	{
		public DummyBannerAdClient()
		{
			Debug.Log("Created DummyBannerAdClient");
		}

		public void showBanner(int position)
		{
			Debug.Log("Show Banner Ads with activity, position = " + position);
		}

		public void hideBanner()
		{
			Debug.Log("Dummy Hide Banner");
		}
	}
}
