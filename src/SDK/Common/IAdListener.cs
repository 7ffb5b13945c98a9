/*
 * Callbacks for an ad loaded, failed with an error, or dismissed.
 */
namespace SDK.Common
{
    internal interface IAdListener
    {
        void onLoaded(string param);

        void onError(string param, string error);

        void onDismissed(string param);
    }
}
