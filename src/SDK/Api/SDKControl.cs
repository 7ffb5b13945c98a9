/*
 * Public face of SDK start-up. It gets an SDKClient from SDKClientFactory with itself as the
 * ISDKListener, forwards configuration and start calls, and turns the native finish and error
 * callbacks into C# events. To catch the callback, handlers must be attached before startSDK, as
 * splControl does.
 */
using System;
using SDK.Common;

namespace SDK.Api
{
	public class SDKControl : ISDKListener
	{
		public event EventHandler<EventArgs> onFinish = delegate(object sender, EventArgs e)
		{
		};

		public event EventHandler<EventArgs> onError = delegate(object sender, EventArgs e)
		{
		};

		public SDKControl()
		{
			this.client = SDKClientFactory.GetISDKClient(this);
		}

		void ISDKListener.onFinish(int intfinish, string str)
		{
			// intfinish and str are dropped; handlers only receive EventArgs.Empty.
			EventHandler<EventArgs> onFinish = this.onFinish;
			if (onFinish != null)
			{
				onFinish(this, EventArgs.Empty);
			}
		}

		void ISDKListener.onError(string str)
		{
			EventHandler<EventArgs> onError = this.onError;
			if (onError != null)
			{
				onError(this, EventArgs.Empty);
			}
		}

		public void startSDK()
		{
			this.client.startSDK();
		}

		public void exitApp()
		{
			this.client.exitApp();
		}

		public void showTest(string str)
		{
			this.client.showTest(str);
		}

		public void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
		{
			this.client.setDefaultAds(param, type, idads, first, next, freAds, freBottomAds, back, color);
		}

		/// <summary>
		/// Differs from setDefaultAds only in lacking param; both reach the same Java method name.
		/// </summary>
		public void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
		{
			this.client.setDefaultAdsAllParam(type, idads, first, next, freAds, freBottomAds, back, color);
		}

		private SDKClient client;
	}
}
