/*
 * Contract for starting the SDK, exiting the app, and setting default ad parameters, with or
 * without a leading param string.
 */
namespace SDK.Common
{
    internal interface SDKClient
    {
        void startSDK();

        void exitApp();

        void showTest(string str);

        void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);

        void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);
    }
}
