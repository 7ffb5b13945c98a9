/*
 * Public face of the interstitial ad layer. It gets a client from SDKClientFactory, passing itself
 * as the IAdListener, and forwards every load, show and test call to that client. Callbacks travel
 * the other way: from Java through AdListener into the explicit IAdListener methods here. Those
 * methods wrap the arguments in AdListenerEventAgr and raise AdLoaded, AdError or AdDismissed.
 */
using System;
using SDK.Common;

namespace SDK.Api
{
	public class InterstitialAdControl : IAdListener
	{
		/// <summary>
		/// Each event starts with an empty delegate, so raising it works before any game code
		/// subscribes.
		/// </summary>
		public event EventHandler<AdListenerEventAgr> AdLoaded = delegate(object sender, AdListenerEventAgr param)
		{
		};

		public event EventHandler<AdListenerEventAgr> AdError = delegate(object sender, AdListenerEventAgr e)
		{
		};

		public event EventHandler<AdListenerEventAgr> AdDismissed = delegate(object sender, AdListenerEventAgr e)
		{
		};

		public InterstitialAdControl()
		{
			this.client = SDKClientFactory.GetIAdClient(this);
		}

		void IAdListener.onLoaded(string param)
		{
			AdListenerEventAgr arg = new AdListenerEventAgr
			{
				adsType = string.Empty,
				param = param,
				error = string.Empty
			};
			// Reading the event into a local before the null test means the handler that is
			// checked is the same one that gets called.
			EventHandler<AdListenerEventAgr> adLoaded = this.AdLoaded;
			if (adLoaded != null)
			{
				adLoaded(this, arg);
			}
		}

		void IAdListener.onError(string param, string error)
		{
			AdListenerEventAgr arg = new AdListenerEventAgr
			{
				adsType = string.Empty,
				param = param,
				error = error
			};
			EventHandler<AdListenerEventAgr> adError = this.AdError;
			if (adError != null)
			{
				adError(this, arg);
			}
		}

		void IAdListener.onDismissed(string param)
		{
			AdListenerEventAgr arg = new AdListenerEventAgr
			{
				adsType = string.Empty,
				param = param,
				error = string.Empty
			};
			EventHandler<AdListenerEventAgr> adDismissed = this.AdDismissed;
			if (adDismissed != null)
			{
				adDismissed(this, arg);
			}
		}

		public void setAdListener()
		{
			this.client.setAdListener();
		}

		public void loadAds(string param)
		{
			this.client.loadAds(param);
		}

		public void loadAndShowAds(string param)
		{
			this.client.loadAndShowAds(param);
		}

		public void showAds(string param)
		{
			this.client.showAds(param);
		}

		public void showTest(string str)
		{
			this.client.showTest(str);
		}

		public void addDeviceTest(string str)
		{
			this.client.addDeviceTest(str);
		}

		private IntertitialAdClient client;
	}
}
