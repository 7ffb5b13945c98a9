/*
 * Contract for interstitial ads: register a listener, load, show, load-then-show, and test-device
 * calls.
 */
namespace SDK.Common
{
    internal interface IntertitialAdClient
    {
        void setAdListener();

        void loadAds(string param);

        void loadAndShowAds(string param);

        void showAds(string param);

        void showTest(string str);

        void addDeviceTest(string str);
    }
}
