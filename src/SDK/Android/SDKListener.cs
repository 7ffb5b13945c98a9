/*
 * Acts as a proxy for the Java interface named in Utils.SDKListenerClassName and passes onFinish
 * and onError, matched by name, to the wrapped ISDKListener.
 */
using UnityEngine;

namespace SDK.Android
{
	internal class SDKListener : AndroidJavaProxy
	{
		internal SDKListener(SDK.Common.ISDKListener listener) : base(Utils.SDKListenerClassName)
		{
			this.listener = listener;
		}

		private void onFinish(int intfinish, string str)
		{
			this.listener.onFinish(intfinish, str);
		}

		private void onError(string str)
		{
			this.listener.onError(str);
		}

		private SDK.Common.ISDKListener listener;
	}
}
