/*
 * Carries one ad callback to event handlers; InterstitialAdControl leaves adsType empty and fills
 * error only for AdError.
 */
using System;
using System.Runtime.CompilerServices;

namespace SDK.Api
{
	public class AdListenerEventAgr : EventArgs
	{
		public string adsType { get; set; }

		public string param { get; set; }

		public string error { get; set; }
	}
}
