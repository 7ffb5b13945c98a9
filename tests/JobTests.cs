/*
 * Plays the game's scenes and checks one behaviour per test: what a scene shows, which ad calls
 * reach the console log, and how objects move, shoot and take damage over played time. Each test
 * loads a scene with Load, advances time with Engine.Wait or Engine.Step, then reads objects back
 * by name and counts log lines with Count. Times add up from the load, so a check just before and
 * one just after a threshold pins when a change happens.
 */
using System.Linq;
using System.Reflection;
using SDK.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test for each part of the game, played through the example's scenes.</summary>
public class JobTests : Play
{
    /// <summary>
    /// Every expected ad log line contains this name, so a change to it must be matched in each
    /// Count below.
    /// </summary>
    const string Activity = "com.unity3d.player.UnityPlayerActivity";

    [Fact]
    public void SplashStartsTheSdkThenOpensTheMenuHalfASecondAfterItFinishes()
    {
        // At 0.5 s the splash scene is still active and the ad setup lines are already logged; the
        // 0.1 s wait below brings the total to 0.6 s, by which the menu must be open.
        Load(0, 0.5f);
        Assert.Equal(0, Scene);
        Assert.Equal(4, Count("[ads] AdConfig.setDefaultAds(" + Activity));
        Assert.Equal(1, Count($"[ads] B.a({Activity}, 3, a.a.RequestListener)"));
        Assert.Equal(1, Count($"[ads] AdConfig.loadAndShowAds(start_app, {Activity})"));
        Engine.Wait(0.1f);
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void LoadingLabelGrowsItsDotsThenOpensTheMenuAtEightSeconds()
    {
        Engine.Load(0);
        Find("Splash").SetActive(false);
        var label = Find<Text>("LoadingText");
        // Samples fall just either side of the 1 s and 3 s marks: one dot appears between 0.9 and
        // 1.1 s, the second between 2.9 and 3.1 s, and three are shown by 5.1 s.
        foreach (var (time, text) in new[] { (0.9f, "Loading"), (1.1f, "Loading."), (2.9f, "Loading."), (3.1f, "Loading.."), (5.1f, "Loading...") })
        {
            // Waiting the difference to Time.time turns each wait into an absolute target, so the
            // samples don't drift as the loop goes on.
            Engine.Wait(time - Time.time);
            Assert.Equal(text, label.text);
        }
        // 7.9 s still shows the splash scene and 8.1 s the menu, pinning the switch to within 0.2
        // s of eight seconds.
        Engine.Wait(7.9f - Time.time);
        Assert.Equal(0, Scene);
        Engine.Wait(0.2f);
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void MenuShowsTheBannerPlaysSoundsRatesAndQuits()
    {
        PlayerPrefs.SetInt("sound", 0);
        Load(1, 0.02f);
        Assert.Equal(1, Count($"[ads] AdConfig.showBanner({Activity}, 2)"));
        Click("Menu", "checkSound");
        Assert.True(Find<AudioSource>("Music").enabled);
        Assert.Equal("soundOn", Find<Image>("Sound").sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Click("Menu", "OnRateButtonClick");
        Assert.Equal(1, Count("Application.OpenURL market://details?id=com.example.kraken.transform.alien.shooter.runner"));
        Click("Menu", "play");
        Engine.Step();
        Assert.Equal(2, Scene);

        Load(1, 0.02f);
        Engine.Press(KeyCode.Escape);
        Engine.Step();
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PlayerOrbitsTurnsBackAndShootsTheBossWithSound()
    {
        Load(2, 1);
        var orbit = Find("Orbit").transform;
        // The orbit is at -60 degrees one second after loading; one second after the player turns
        // it is at 1.2, that is 61.2 degrees on.
        Assert.Equal(-60, orbit.angle, 1);
        Click("Player", "ChangeDirection");
        Assert.Equal(180, Find("Player").transform.localAngle, 1);
        Engine.Wait(1);
        Assert.Equal(1.2, orbit.angle, 1);

        Click("Player", "shoot1");
        var shot = Clones("Bullet").Single();
        var player = Find("Player").transform.position;
        // Both the bullet's right axis and its velocity point opposite the player's position,
        // scaled by 1/3 and by 2.
        Near(-player * (1 / 3f), shot.transform.right);
        Near(-player * 2, shot.GetComponent<Rigidbody2D>().velocity);
        Assert.True(Find<AudioSource>("Player").isPlaying);
    }

    [Fact]
    public void BossTurnsWithThePlayerFiresWavesAndFireballsAndStopsWhenThePlayerIsGone()
    {
        Load(2, 0.1f);
        var boss = Find<Boss>("Kraken");
        Near(-(Vector3)Find("Player").transform.position * (1 / 3f), boss.transform.up);
        Click("Kraken", "bossShot");
        var velocity = Clones("BossBullet").Last().GetComponent<Rigidbody2D>().velocity;
        // Half the newest boss bullet's velocity must land within 0.01 of one checkShoot position,
        // so each velocity is twice an aim point.
        Assert.Contains(boss.checkShoot, aim => Vector2.Distance(aim.position, velocity * 0.5f) < 0.01f);

        Engine.Wait(1.94f);
        Assert.True(Clones("BossBullet").Count > 1);
        Assert.True(Find<AudioSource>("Kraken").isPlaying);
        var fireball = Clones("Fireball").Single();
        Assert.Contains(fireball.GetComponent<_bulletBoss>().v, GameManager.instance.points);

        // With the player hidden, the snapshot taken 0.3 s later marks what already exists; the
        // following 5.56 s must create no new clone.
        Find("Player").SetActive(false);
        Engine.Wait(0.3f);
        var before = Engine.objects.ToHashSet();
        Engine.Wait(5.56f);
        Assert.DoesNotContain(Engine.objects, o => o.name.EndsWith("(Clone)") && !before.Contains(o));
        // The fireball outlives that window and is gone 0.2 s later; these checks use == null so a
        // destroyed Unity object reads as null.
        Assert.True(fireball != null);
        Engine.Wait(0.2f);
        Assert.True(fireball == null);
    }

    [Fact]
    public void BossBulletHurtsAndFlashesThePlayerWhoHidesAtZeroHealth()
    {
        Load(2, 0.1f);
        var player = Find("Player");
        // A boss bullet spawned on the player hits it within one step: health 95, sprite red,
        // bullet's animator flag set.
        var shot = Object.Instantiate(Find<Boss>("Kraken").bulletBoss, player.transform.position, Quaternion.identity);
        Engine.Step();
        Assert.Equal(95, player.GetComponent<Health>().heath);
        Assert.Equal(Color.red, player.GetComponent<SpriteRenderer>().color);
        Assert.True(shot.GetComponent<Animator>().GetBool("isnoBoss"));
        shot.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 30);
        Engine.Wait(0.1f);
        Assert.Equal(Color.white, player.GetComponent<SpriteRenderer>().color);
        Assert.True(shot == null);

        // Damage of 95 brings health to 0; the player stays visible at 0.48 s and is hidden by
        // 0.52 s.
        player.GetComponent<Health>().takeDamage(95);
        Engine.Wait(0.48f);
        Assert.True(player.activeSelf);
        Engine.Wait(0.04f);
        Assert.False(player.activeSelf);
    }

    [Fact]
    public void LevelFillsTheBarsShowsTheWinPanelOnceAndGoesToTheNextLevel()
    {
        Load(2, 0.1f);
        // Ten shots 0.3 s apart; after shot n the boss bar reads 1 - n/10, e.g. 0.6 after the
        // fourth, to three decimals, so the tenth empties it.
        for (int shot = 1; shot <= 10; shot++)
        {
            Click("Player", "shoot1");
            Engine.Wait(0.3f);
            Assert.Equal(1 - shot / 10f, Find<Image>("BossHeart").fillAmount, 3);
        }
        Assert.NotNull(Find("Win"));
        Engine.Wait(1);
        Assert.Null(Find("Kraken"));
        Assert.Equal(1, Count($"[ads] AdConfig.loadAndShowAds(wingame, {Activity})"));
        PlayerPrefs.SetInt("sound", 1);
        Click("GameManager", "btnSound");
        Assert.True(Find<GameManager>("GameManager").bossHeath.GetComponent<AudioSource>().mute);
        Assert.Equal("soundOff", Find<Image>("Sound").sprite.name);
        Click("GameManager", "btnNextScene");
        Engine.Step();
        Assert.Equal(3, Scene);
        Assert.Equal(150, Find<Health>("Kraken").heath);
    }

    [Fact]
    public void ButtonGrowsByAFifthAndGoesBack()
    {
        Load(1, 0.02f);
        Click("Play", "ChangeScale");
        Near(new Vector3(1.2f, 1.2f), Find("Play").transform.localScale);
        Click("Play", "FirstScale");
        Near(new Vector3(1, 1), Find("Play").transform.localScale);
    }

    [Fact]
    public void MoreGamesLaysTilesRightToLeftRingsThemAndOpensTheStorePage()
    {
        Load(1, 0.1f);
        // Content is 740 wide; its three tiles sit 220 apart from x 590 down to 150, and a fourth
        // tile under MoreGame sits at (0, -300), 150 by 150.
        var content = (RectTransform)Find("Content").transform;
        Assert.Equal(new Vector2(740, 0), content.sizeDelta);
        Assert.Equal(new Vector2(600, 200), ((RectTransform)Find("MoreGames").transform).sizeDelta);
        var tiles = Enumerable.Range(0, 3).Select(content.GetChild).Append(Find("MoreGame").transform.GetChild(0)).ToList();
        Near(new Vector3(590, -100), tiles[0].localPosition);
        Near(new Vector3(370, -100), tiles[1].localPosition);
        Near(new Vector3(150, -100), tiles[2].localPosition);
        Near(new Vector3(0, -300), tiles[3].localPosition);
        Assert.Equal(new Vector2(150, 150), ((RectTransform)tiles[3]).sizeDelta);
        Assert.Equal("com.example.three", tiles[2].GetComponent<Image>().sprite.name);
        Assert.Contains(tiles[3].GetComponent<Image>().sprite.name, new[] { "com.example.one", "com.example.two" });
        Assert.All(tiles, tile => Assert.Equal("idle", tile.GetComponent<Animator>().state));
        Engine.Wait(2);
        Assert.All(tiles, tile => Assert.Equal("rung", tile.GetComponent<Animator>().state));
        tiles[1].gameObject.SendMessage("ClickMe");
        Assert.Equal(1, Count("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.two"));
    }

    [Fact]
    public void AdDemoShowsTheGameOverAdAndBannersAtAGrowingPosition()
    {
        Load(1, 0.02f);
        var demo = Find<DemoScript>("Ads");
        var ads = (InterstitialAdControl)typeof(DemoScript).GetField("interAdControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(demo);
        string loaded = null;
        ads.AdLoaded += (sender, args) => loaded = args.param;
        Click("Ads", "gamePlayOnclick");
        Engine.Step();
        Assert.Equal("game_over", loaded);
        // Clearing the log makes the exact comparison below depend only on the two banner calls:
        // the first shows at position 1, the second at 2.
        ClearLog();
        Click("Ads", "ShowBanner");
        Click("Ads", "ShowBanner");
        Assert.Equal($"[ads] AdConfig.showBanner({Activity}, 1)\n[ads] AdConfig.showBanner({Activity}, 2)\n", Log);
    }

    [Fact]
    public void SdkApiCallsReachTheNativeSideAndAnswersComeBackAsEvents()
    {
        Load(1, 0);
        var sdk = new SDKControl();
        var events = new System.Collections.Generic.List<string>();
        sdk.onFinish += (sender, args) => events.Add("finish");
        var ads = new InterstitialAdControl();
        ads.AdLoaded += (sender, args) => events.Add("loaded " + args.param);
        ads.AdDismissed += (sender, args) => events.Add("dismissed " + args.param);
        ads.setAdListener();
        sdk.startSDK();
        ads.loadAds("one");
        ads.showAds("two");
        ads.addDeviceTest("device");
        new BannerAdControl().hideBanner();
        // Nothing arrives while the calls are made; one Step delivers the answers in call order:
        // finish, loaded, then dismissed.
        Assert.Empty(events);
        Engine.Step();
        Assert.Equal(new[] { "finish", "loaded one", "dismissed two" }, events);
        Assert.Equal(1, Count("[ads] AdSettings.addTestDevice(device)"));
        Assert.Equal(1, Count($"[ads] AdConfig.hideBanner({Activity})"));
    }
}
