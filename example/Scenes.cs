/*
 * Builds the four build scenes in code. Register maps indexes 0 to 3 to builder methods, and the
 * engine calls the matching builder each time a scene loads. Each builder creates objects with
 * Make, attaches the game's scripts and fills in their fields as an editor would. Prefab creates
 * inactive templates that scripts copy with Instantiate; while inactive they get no frames and no
 * collisions. Levels 2 and 3 differ only in the boss's starting health.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build scenes, built in code in their plainest form: 0 splash, 1 menu, 2 and 3 the levels.
/// Sprites are named blank placeholders; prefabs are inactive objects of the scene.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// An index missing here makes a load log an error and build nothing.
    /// </summary>
    public static void Register()
    {
        Engine.scenes[0] = Splash;
        Engine.scenes[1] = Menu;
        Engine.scenes[2] = () => Level(100);
        Engine.scenes[3] = () => Level(150);
    }

    static void Splash()
    {
        Make("Splash").AddComponent<splControl>();
        var text = Make("LoadingText").AddComponent<Text>();
        Make("Loading").AddComponent<Loading>().text = text;
    }

    static void Menu()
    {
        // The tag "music" lets scripts reach this object through FindGameObjectWithTag; the menu
        // also gets a direct reference below.
        var music = Make("Music", tag: "music").AddComponent<AudioSource>();
        var menu = Make("Menu").AddComponent<scene0_script>();
        menu.btnPlay = Make("Play");
        menu.btnPlay.AddComponent<Image>();
        menu.btnPlay.AddComponent<button>();
        menu.imgSoundBG = Make("Sound").AddComponent<Image>();
        // Order matters: index 0 is the sprite named soundOn, index 1 the one named soundOff.
        menu.spriteSoundBG = Sprites("soundOn", "soundOff");
        menu._audio = music;
        Make("Ads").AddComponent<DemoScript>();

        // The tile is a template that both list controls receive as ObjMore. It is made with a
        // RectTransform so the casts below succeed, and it is deactivated so the template itself
        // runs no script.
        var tile = Make("Tile", rect: true);
        tile.SetActive(false);
        var item = tile.AddComponent<itemMoreGame>();
        item._img = tile.AddComponent<Image>();
        // This cast works only because Make was called with rect: true; on a plain Transform it
        // would throw InvalidCastException.
        item._rect = (RectTransform)tile.transform;
        item._ani = tile.AddComponent<Animator>();

        var moreGames = Make("MoreGames", rect: true);
        var list = moreGames.AddComponent<Type2Control>();
        list._rect = (RectTransform)moreGames.transform;
        // Content is a child of MoreGames, so it moves with it.
        list._rectContent = (RectTransform)Make("Content", parent: moreGames.transform, rect: true).transform;
        list.SizeScrollView = new Vector2(600, 200);
        list.sizeObj = new Vector2(200, 200);
        list.distanceObj = new Vector2(20, 0);
        // Each profile pairs a package name with a blank sprite of the same name.
        list.ObjProfile = Profiles("com.example.one", "com.example.two", "com.example.three");
        list.ObjMore = tile;

        // This control shares the tile template and uses the first two of the three packages.
        var moreGame = Make("MoreGame").AddComponent<Type3Control>();
        moreGame.sizeObj = new Vector2(150, 150);
        moreGame.PosObj = new Vector2(0, -300);
        moreGame.ObjProfile = Profiles("com.example.one", "com.example.two");
        moreGame.ObjMore = tile;
    }

    static void Level(float bossHealth)
    {
        // No field receives this Music object, so its tag is the only way scripts can reach it.
        Make("Music", tag: "music").AddComponent<AudioSource>();
        var game = Make("GameManager").AddComponent<GameManager>();
        // Six points, 60 degrees apart on a circle of radius 6 about the GameManager. For example,
        // i = 1 gives about (3, 5.2) and i = 3 gives (-6, 0).
        for (int i = 0; i < 6; i++)
            Make("Point" + i, 6 * MathF.Cos(i * MathF.PI / 3), 6 * MathF.Sin(i * MathF.PI / 3), game.transform);
        game.defaultHeath = 10;
        game.defaultDamePlayer = 10;
        game.defaultDameBoss = 5;
        game.imgPlayerHeart = Make("PlayerHeart").AddComponent<Image>();
        game.imgBossHeart = Make("BossHeart").AddComponent<Image>();
        game.tempWin = Make("Win");
        game.tempDontWin = Make("Lose");
        game.center = Make("Center").transform;
        game.imgSoundBG = Make("Sound").AddComponent<Image>();
        game.spriteSoundBG = Sprites("soundOn", "soundOff");

        // The player is a child of Orbit at local (0, -3), so turning Orbit carries the player
        // around Orbit's centre.
        var orbit = Make("Orbit", parent: Make("GameObject").transform).transform;
        Make("Track", parent: orbit);
        var player = Make("Player", 0, -3, orbit, "Player");
        game.playerHeath = player.AddComponent<Health>();
        game.playerHeath.heath = 100;
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<AudioSource>();
        // Collider radii are 0.5 for the player, 1 for the boss, 0.2 for bullets and 0.3 for the
        // fireball. The engine reports a touch when two centres are closer than the sum of their
        // radii, so a bullet touches the boss within 1.2 units.
        player.AddComponent<Collider2D>().radius = 0.5f;
        var shooter = player.AddComponent<Player>();
        shooter.defaultNumber = 60;
        shooter.bullet = Prefab("Bullet", "bullet", 0.2f);
        // The muzzle sits 0.6 above the player's centre in the player's own frame, so it turns
        // with the player.
        shooter._postShoot = Make("Muzzle", 0, 0.6f, player.transform).transform;

        var kraken = Make("Kraken", tag: "boss");
        game.bossHeath = kraken.AddComponent<Health>();
        game.bossHeath.heath = bossHealth;
        kraken.AddComponent<AudioSource>();
        kraken.AddComponent<Collider2D>().radius = 1;
        var boss = kraken.AddComponent<Boss>();
        boss.bulletBoss = Prefab("BossBullet", "bulletBoss", 0.2f);
        // The fireball template is made without the bullet script and gets _bulletBoss instead.
        boss.cau_sam = Prefab("Fireball", "causam", 0.3f, bulletScript: false);
        boss.cau_sam.AddComponent<_bulletBoss>().speedRotateDefalt = 90;
        boss.postShootBoss = Make("Mouth", parent: kraken.transform).transform;
        Make("Eye", parent: kraken.transform);
        // Eight aim points, 45 degrees apart at radius 3. They have no parent, so these are world
        // positions; Aim2, for example, lands at about (0, 3).
        boss.checkShoot = Enumerable.Range(0, 8).Select(i => Make("Aim" + i, 3 * MathF.Cos(i * MathF.PI / 4), 3 * MathF.Sin(i * MathF.PI / 4)).transform).ToArray();
        boss.timeWait = new float[] { 0, 2 };
        boss.timeRepeat = new float[] { 0, 3 };
        boss.speedCauSam = 100;
        boss.timeDestroy = 6;
        boss.startWait = 1;
        boss.spawnWait = 0.3f;
        boss.waveWait = 2;
        boss.speedBoss = 2;
    }

    /// <summary>
    /// The parent is set before the local position. Setting the parent keeps the world position,
    /// and the next line then overwrites it, so x and y always end up relative to the parent. The
    /// constructor already registers the object with the engine.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged", bool rect = false)
    {
        var obj = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        obj.tag = tag;
        obj.transform.parent = parent;
        obj.transform.localPosition = new Vector3(x, y);
        return obj;
    }

    /// <summary>
    /// The template is inactive, so it neither moves, collides nor runs scripts until Instantiate
    /// copies it.
    /// </summary>
    static GameObject Prefab(string name, string tag, float radius, bool bulletScript = true)
    {
        var prefab = Make(name, tag: tag);
        prefab.SetActive(false);
        prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<Animator>();
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<Collider2D>().radius = radius;
        if (bulletScript)
            prefab.AddComponent<bullet>();
        return prefab;
    }

    /// <summary>
    /// Makes one blank sprite per name, in the order given.
    /// </summary>
    static Sprite[] Sprites(params string[] names) => names.Select(name => new Sprite { name = name }).ToArray();

    static Obj2[] Profiles(params string[] packages) =>
        packages.Select(package => new Obj2 { _package = package, _sprite = new Sprite { name = package } }).ToArray();
}
