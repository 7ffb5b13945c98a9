/*
 * Checks the branches beneath the JobTests behaviours: the ad SDK offline, sound toggling in both
 * scenes, losing, replaying, moving past the last level, Escape in each scene, a hidden boss,
 * fireball orbits and a tile given no layout. Each test loads a scene through Play and advances
 * time before reading objects and log lines.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches that those parts rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void WithTheSdkOfflineTheSplashOpensTheMenuAfterSixSeconds()
    {
        // The variable is process-wide, so finally clears it even when an assertion fails, keeping
        // later tests online.
        Environment.SetEnvironmentVariable("ADS_OFFLINE", "1");
        try
        {
            // Offline, the splash still shows three dots at 5.9 s with no start_app request, and
            // opens the menu by 6.1 s.
            Load(0, 5.9f);
            Assert.Equal(0, Scene);
            Assert.Equal("Loading...", Find<Text>("LoadingText").text);
            Assert.Equal(0, Count("start_app"));
            Engine.Wait(0.2f);
            Assert.Equal(1, Scene);
        }
        finally
        {
            Environment.SetEnvironmentVariable("ADS_OFFLINE", null);
        }
    }

    [Fact]
    public void SoundTogglesBothWaysInTheMenuAndTheLevel()
    {
        PlayerPrefs.SetInt("sound", 1);
        Load(1, 0.02f);
        Click("Menu", "checkSound");
        Assert.False(Find<AudioSource>("Music").enabled);
        Assert.Equal("soundOff", Find<Image>("Sound").sprite.name);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));

        Load(2, 0.02f);
        // The menu part left sound at 0, so the first click turns it on and the second mutes it
        // again, checking music, both sources, icon and stored value each time.
        foreach (var (muted, icon) in new[] { (false, "soundOn"), (true, "soundOff") })
        {
            Click("GameManager", "btnSound");
            Assert.Equal(!muted, Find<AudioSource>("Music").enabled);
            Assert.Equal(muted, Find<AudioSource>("Kraken").mute);
            Assert.Equal(muted, Find<AudioSource>("Player").mute);
            Assert.Equal(icon, Find<Image>("Sound").sprite.name);
            Assert.Equal(muted ? 0 : 1, PlayerPrefs.GetInt("sound"));
        }
    }

    [Fact]
    public void LosingShowsThePanelAndTheAdOnce()
    {
        Load(2, 0.1f);
        var health = Find<Health>("Player");
        health.takeDamage(100);
        Engine.Step();
        Assert.NotNull(Find("Lose"));
        Assert.Null(Find("Win"));
        Assert.Equal(0, Find<Image>("PlayerHeart").fillAmount);
        // Further damage after losing must not request the game-over ad a second time.
        health.takeDamage(10);
        Engine.Wait(1);
        Assert.Equal(1, Count("AdConfig.loadAndShowAds(gameover"));
    }

    [Fact]
    public void ReplayReloadsTheLevelAndGameManagerStartsAgain()
    {
        Load(2, 0.1f);
        var old = GameManager.instance;
        Find<Health>("Player").takeDamage(100);
        Engine.Step();
        Click("GameManager", "btnRePlay");
        // One step destroys the old GameManager; only after a second step does the new scene's
        // instance take its place, with fresh points and a full heart.
        Engine.Step();
        Assert.True(old == null);
        Engine.Step();
        Assert.Same(Find<GameManager>("GameManager"), GameManager.instance);
        Assert.False(GameManager.instance.isGameover);
        Assert.Same(Find("Point0").transform, GameManager.instance.points[0]);
        Assert.Equal(1, Find<Image>("PlayerHeart").fillAmount);
        Assert.Null(Find("Lose"));
    }

    [Fact]
    public void NextAfterTheLastLevelLeavesTheSceneAsItIs()
    {
        Load(3, 0.1f);
        var game = GameManager.instance;
        Click("GameManager", "btnNextScene");
        Engine.Step();
        Assert.Equal(3, Scene);
        Assert.True(game != null);
        // Past the last level the scene and its GameManager stay, and exactly one error line is
        // logged.
        Assert.Equal(1, Count("Error: scene 4 is not in the build"));
    }

    [Fact]
    public void EscapeQuitsNothingOnTheSplashAndLeavesALevelForTheMenuWithAnAd()
    {
        Load(0, 0.02f);
        Engine.Press(KeyCode.Escape);
        Engine.Step();
        Assert.False(Engine.quit);

        Load(2, 0.1f);
        Engine.Press(KeyCode.Escape);
        Engine.Step();
        Assert.Equal(1, Scene);
        Assert.False(Engine.quit);
        Load(2, 0.1f);
        Click("GameManager", "btnMenu");
        Engine.Step();
        Assert.Equal(1, Scene);
        // Escape and btnMenu each request one backmenu ad, hence two.
        Assert.Equal(2, Count("AdConfig.loadAndShowAds(backmenu"));
    }

    [Fact]
    public void PlayerRestsOnceTheBossIsHidden()
    {
        Load(2, 0.1f);
        Find("Kraken").SetActive(false);
        var (orbit, player) = (Find("Orbit").transform.angle, Find("Player").transform.angle);
        Click("Player", "shoot1");
        Click("Player", "ChangeDirection");
        Engine.Wait(0.5f);
        // With the boss hidden, shooting makes no bullet and neither the orbit nor the player
        // turns in half a second.
        Assert.Empty(Clones("Bullet"));
        Assert.Equal(orbit, Find("Orbit").transform.angle);
        Assert.Equal(player, Find("Player").transform.angle);
    }

    [Fact]
    public void FireballsOrbitTheCentrePastFourAndAHalfAndHurtThePlayer()
    {
        Load(2, 2.5f);
        var fireball = Clones("Fireball").Single().transform;
        var start = fireball.position;
        Assert.True(Vector2.Distance(start, Vector2.zero) > 4.5f);
        Engine.Wait(0.1f);
        // In 0.1 s the fireball turns 9 degrees about the origin, so its expected point is the
        // start rotated by 9 degrees.
        float turn = 9 * MathF.PI / 180;
        Near(new Vector3(start.x * MathF.Cos(turn) - start.y * MathF.Sin(turn), start.x * MathF.Sin(turn) + start.y * MathF.Cos(turn)), fireball.position);

        var player = Find<Health>("Player");
        var health = player.heath;
        // Placing it on the player costs 10 health, sets its flag and destroys it within half a
        // second.
        fireball.position = player.transform.position;
        Engine.Step();
        Assert.Equal(health - 10, player.heath);
        Assert.True(fireball.GetComponent<Animator>().GetBool("isCSNo"));
        Engine.Wait(0.5f);
        Assert.True(fireball == null);
    }

    [Fact]
    public void ATileGivenNoSizeOrPositionKeepsThePrefabsOwn()
    {
        Load(1, 0.02f);
        var prefab = Find<Type2Control>("MoreGames").ObjMore;
        ((RectTransform)prefab.transform).sizeDelta = new Vector2(120, 80);
        prefab.transform.localPosition = new Vector3(5, 6);
        var tile = UnityEngine.Object.Instantiate(prefab);
        // Zero size and position passed to init leave the prefab's 120 by 80 and (5, 6) on the
        // copy.
        tile.GetComponent<itemMoreGame>().init("com.example.one", null, Vector2.zero, Vector2.zero, Find("Content").transform);
        Assert.Equal(new Vector2(120, 80), ((RectTransform)tile.transform).sizeDelta);
        Near(new Vector3(5, 6), tile.transform.localPosition);
    }
}
