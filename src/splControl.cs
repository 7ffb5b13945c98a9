/*
 * Handles start-up in the splash scene. Awake sets the ad defaults, starts the SDK and arms a
 * 6-second fallback that loads scene 1 regardless. If the SDK reports finishing first,
 * HandleOnFinish requests the start_app interstitial, cancels the fallback and loads scene 1 after
 * 0.5 seconds; a finish at 2 seconds therefore loads the scene at 2.5.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SDK.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

public class splControl : MonoBehaviour
{
    private static SDKControl sdkControl;
    public InterstitialAdControl interAdControl;
    IEnumerator networkError;
    void Awake()
    {
        sdkControl = new SDKControl();
        sdkControl.setDefaultAdsAllParam("fb", "FB_INTERSTITIAL_PLACEMENT_ID", 1, 1, 30, 0, 0, 0);
        sdkControl.setDefaultAds("banner", "fb", "FB_BANNER_PLACEMENT_ID", 1, 1, 0, 0, 0, 0);
        sdkControl.setDefaultAds("default", "admob", "ADMOB_INTERSTITIAL_UNIT_ID", 1, 1, 0, 0, 0, 0);
        sdkControl.setDefaultAds("default_banner", "admob", "ADMOB_BANNER_UNIT_ID", 1, 1, 0, 0, 0, 0);
        // Subscribed before startSDK so that a finish callback always finds a handler.
        sdkControl.onFinish += HandleOnFinish;
        sdkControl.startSDK();
        interAdControl = new InterstitialAdControl();
        // The coroutine is kept in networkError so that HandleOnFinish can stop this exact
        // instance.
        StartCoroutine(networkError = RunGameonNetWorkError());
    }
    void Start()
    {

    }
    IEnumerator RunGameonNetWorkError()
    {
        yield return new WaitForSeconds(6);
        SceneManager.LoadScene(1);
    }
    IEnumerator StartGame()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(1);
    }

    public void HandleOnFinish(object sender, EventArgs args)
    {
        Debug.Log(args.ToString());
        interAdControl.loadAndShowAds("start_app");
        StopCoroutine(networkError);
        StartCoroutine(StartGame());
    }
}
