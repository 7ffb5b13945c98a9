/*
 * Acts as a proxy for the Java interface named in Utils.AdsListenerClassName and passes each ad
 * callback, unchanged, to the wrapped IAdListener. AndroidJavaProxy matches these private methods
 * by name.
 */
using UnityEngine;

namespace SDK.Android
{
	internal class AdListener : AndroidJavaProxy
	{
		internal AdListener(SDK.Common.IAdListener listener) : base(Utils.AdsListenerClassName)
		{
			this.listener = listener;
		}

		private void onLoaded(string param)
		{
			this.listener.onLoaded(param);
		}

		private void onError(string param, string error)
		{
			this.listener.onError(param, error);
		}

		private void onDismissed(string param)
		{
			this.listener.onDismissed(param);
		}

		private SDK.Common.IAdListener listener;
	}
}
