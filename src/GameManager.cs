/*
 * Runs one level's win and loss state, health bars, sound toggle and scene navigation, and
 * publishes itself through the static instance so Boss can read points. Awake collects the child
 * points and resets the flags; Start creates three interstitial controls and records each Health's
 * starting value. Each frame, Update checks both Health objects, shows the lose or win panel with
 * its ad once, and scales the heart images.
 */
using SDK.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public bool isGameover;
    public bool isWingame;
    public int defaultHeath;
    public int currentScene;
    public Transform[] points;

    public Image imgPlayerHeart;
    public Image imgBossHeart;

    public Health playerHeath;
    public Health bossHeath;

    public GameObject tempDontWin;
    public GameObject tempWin;

    public Transform center;

    public Image imgSoundBG;
    public Sprite[] spriteSoundBG;
    public AudioSource _audio;

    public float defaultDamePlayer;
    public float defaultDameBoss;

    public float x;
    public float y;

    public bool checkReplay;
    InterstitialAdControl adsnextgame;
    InterstitialAdControl adsgameover;
    InterstitialAdControl adsbackmenu;

    void Awake()
    {
        // Under Unity's overloaded equality, a destroyed previous manager compares equal to null,
        // so the manager of a reloaded scene takes over; a second live manager returns here
        // without points.
        if (instance != null)
            return;
        // Only direct children count, in sibling order; Boss.bossCauSam picks from this array at
        // random, so it needs at least one child.
        points = new Transform[transform.childCount];

        for (int i = 0; i < points.Length; i++)
        {
            points[i] = transform.GetChild(i);
        }
        instance = this;
        isGameover = false;
        isWingame = false;
        currentScene = SceneManager.GetActiveScene().buildIndex;
        checkReplay = true;
        imgPlayerHeart.fillAmount = 1;
        imgBossHeart.fillAmount = 1;
    }
    void Start()
    {
        adsnextgame= new InterstitialAdControl();
        adsgameover= new InterstitialAdControl();
        adsbackmenu= new InterstitialAdControl();
        _audio = GameObject.FindGameObjectWithTag("music").GetComponent<AudioSource>();
        x = playerHeath.heath;
        y = bossHeath.heath;

        tempDontWin.SetActive(false);
        tempWin.SetActive(false);
    }
    void Update()
    {
        if (currentScene > 1)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.LoadLevel(1);
                adsbackmenu.loadAndShowAds("backmenu");
            }
        }

        // The flag latches, so the ad request and the panel happen once per scene load rather than
        // every frame.
        if (playerHeath.heath <= 0 && isGameover == false)
        {
            adsgameover.loadAndShowAds("gameover");
            tempDontWin.SetActive(true);
            isGameover = true;
        }

        if (bossHeath.heath <= 0 && isWingame == false)
        {
            adsnextgame.loadAndShowAds("wingame");
            tempWin.SetActive(true);
            isWingame = true;
        }

        // Remaining health over starting health: 50 out of a starting 100 gives 0.5. fillAmount is
        // clamped to 0–1, so negative health shows an empty bar.
        imgPlayerHeart.fillAmount = playerHeath.heath / x;
        imgBossHeart.fillAmount = bossHeath.heath / y;
    }

    public void btnRePlay()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    public void btnMenu()
    {
        Application.LoadLevel(1);
        adsbackmenu.loadAndShowAds("backmenu");
    }
    public void btnNextScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    public void btnSound()
    {
        // GetInt returns 0 for a key that was never set, so the first press turns sound on and
        // stores 1. spriteSoundBG needs two entries: [0] for on and [1] for off.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            _audio.enabled = true;
            // bossHeath and playerHeath sit on the Kraken and the Player, so they reach the
            // AudioSources even while those objects are hidden.
            bossHeath.GetComponent<AudioSource>().mute = false;
            playerHeath.GetComponent<AudioSource>().mute = false;
            imgSoundBG.sprite = spriteSoundBG[0];
            PlayerPrefs.SetInt("sound", 1);
        }
        else
        {
            _audio.enabled = false;
            bossHeath.GetComponent<AudioSource>().mute = true;
            playerHeath.GetComponent<AudioSource>().mute = true;
            imgSoundBG.sprite = spriteSoundBG[1];
            PlayerPrefs.SetInt("sound", 0);
        }
    }
}
