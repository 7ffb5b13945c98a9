/*
 * Gives game code banner show and hide calls, each delegated to the BannerAdClient that
 * SDKClientFactory supplies at construction.
 */
using SDK.Common;

namespace SDK.Api
{
	public class BannerAdControl
	{
		public BannerAdControl()
		{
			this.client = SDKClientFactory.GetIAdBannerClient();
		}

		public void showBanner(int position)
		{
			this.client.showBanner(position);
		}

		public void hideBanner()
		{
			this.client.hideBanner();
		}

		private BannerAdClient client;
	}
}
