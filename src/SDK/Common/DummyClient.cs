/*
 * Implements SDKClient by logging each call. The stored ISDKListener is never called, so onFinish
 * and onError never fire; splControl would then rely on its 6-second timer.
 */
using System;
using UnityEngine;

namespace SDK.Common
{
	internal class DummyClient : SDKClient
	{
		public DummyClient(ISDKListener listener)
		{
			this.listener = listener;
			Debug.Log("Created DummyClient");
		}

		public void startSDK()
		{
			Debug.Log("Dummy start SDK");
		}

		public void exitApp()
		{
			Debug.Log("Dummy exit App");
		}

		public void showTest(string str)
		{
			Debug.Log("Dummy show Test :  " + str);
		}

		public void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
		{
			// Only param, type and ids are logged; the numeric settings are not used.
			Debug.Log("Dummy Set Ads Default With Param: " + param + " type: " + type + " ids: " + idads);
		}

		public void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
		{
			Debug.Log("Dummy Set Ads Default With All Param- Type= " + type + " ids: " + idads);
		}

		private ISDKListener listener;
	}
}
