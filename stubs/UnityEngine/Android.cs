// A plain stand-in for Unity's Android bridge and, behind it, for the native ad SDK (a.a.B,
// a.a.AdConfig, com.facebook.ads.AdSettings), not the real ones: no ad network and no ad. Every
// call prints `[ads] Class.method(arg, ...)`; answers come on the next frame through the proxy.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public readonly string className;
        public AndroidJavaObject(string className) => this.className = className;
        public override string ToString() => className;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly AndroidJavaObject currentActivity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
        static AndroidJavaProxy adListener;

        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName) =>
            className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" ? (T)(object)currentActivity : default;

        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log($"[ads] {className.Substring(className.LastIndexOf('.') + 1)}.{methodName}({string.Join(", ", args)})");
            switch (className + "." + methodName)
            {
                case "a.a.B.a":
                    // With no network the SDK never answers.
                    if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ADS_OFFLINE")))
                        Answer((AndroidJavaProxy)args[2], "onFinish", args[1], "");
                    break;
                case "a.a.AdConfig.setAdListener":
                    adListener = (AndroidJavaProxy)args[0];
                    break;
                case "a.a.AdConfig.loadAds":
                    Answer(adListener, "onLoaded", args[0]);
                    break;
                case "a.a.AdConfig.showAds":
                    Answer(adListener, "onDismissed", args[0]);
                    break;
                case "a.a.AdConfig.loadAndShowAds":
                    Answer(adListener, "onLoaded", args[0]);
                    Answer(adListener, "onDismissed", args[0]);
                    break;
            }
        }

        static void Answer(AndroidJavaProxy listener, string methodName, params object[] args)
        {
            if (listener != null)
                Engine.answers.Add(() => listener.Invoke(methodName, args));
        }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) => this.javaInterface = javaInterface;

        /// <summary>Calls the method of that name, private ones included.</summary>
        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, args);
            return null;
        }

        public override string ToString() => javaInterface;
    }
}
