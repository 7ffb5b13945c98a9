/*
 * Connects UI buttons to the ad layer: Start builds a banner and an interstitial control,
 * gamePlayOnclick requests a game_over interstitial, and Escape quits the application.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SDK.Api;

public class DemoScript : MonoBehaviour
{
    private static int countPlay = 0;

    static SDKControl sdkControl = null;
    InterstitialAdControl interAdControl;
    BannerAdControl bannerAd;
    bool isLoadedPlayGame;

    int countbanner = 0;


    void Start()
    {
        bannerAd = new BannerAdControl();
        interAdControl = new InterstitialAdControl();
        interAdControl.setAdListener();
        // The native listener is registered before this handler is attached, and HandleAdLoaded
        // needs both steps to be called.
        interAdControl.AdLoaded += HandleAdLoaded;
    }


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void HandleAdLoaded(object sender, AdListenerEventAgr args)
    {
    }

    public void HandleAdError(object sender, AdListenerEventAgr args)
    {
    }

    public void HandleAdDismissed(object sender, AdListenerEventAgr args)
    {
    }

    public void gamePlayOnclick()
    {
        interAdControl.loadAndShowAds("game_over");
    }

    public void ShowBanner()
    {
        // The counter is passed as the banner position, so the first call sends 1, the second 2,
        // and so on.
        countbanner++;

        bannerAd.showBanner(countbanner);
    }

}
