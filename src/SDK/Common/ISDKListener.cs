/*
 * Callbacks reporting SDK completion with a code and text, or an error.
 */
namespace SDK.Common
{
    internal interface ISDKListener
    {
        void onFinish(int intfinish, string str);

        void onError(string str);
    }
}
