/*
 * Runs the menu scene. Start shows a banner ad at position 2, checkSound toggles background audio
 * and its icon, and buttons open a rating page or load build index 2. Escape quits only when this
 * scene is build index 1.
 */
using SDK.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class scene0_script : MonoBehaviour
{
    public int currentScene;

    public GameObject btnPlay;

    public Image imgSoundBG;

    public Sprite[] spriteSoundBG;

    private BannerAdControl bannerAd;

    public AudioSource _audio;

    public void checkSound()
    {
        // The stored value is the state the next press moves away from: 0 turns sound on and saves
        // 1, any other value turns it off and saves 0.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            this.imgSoundBG.sprite = this.spriteSoundBG[0];
            this._audio.enabled = true;
            PlayerPrefs.SetInt("sound", 1);
        }
        else
        {
            this._audio.enabled = false;
            this.imgSoundBG.sprite = this.spriteSoundBG[1];
            PlayerPrefs.SetInt("sound", 0);
        }
    }

    private void Awake()
    {
        this.currentScene = SceneManager.GetActiveScene().buildIndex;
    }

    private void Start()
    {
        this.bannerAd = new BannerAdControl();
        this.bannerAd.showBanner(2);
    }

    private void Update()
    {
        if (this.currentScene == 1 && Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void OnRateButtonClick()
    {
        Application.OpenURL("market://details?id=com.example.kraken.transform.alien.shooter.runner");
    }

    public void play()
    {
        Application.LoadLevel(2);
    }
}
