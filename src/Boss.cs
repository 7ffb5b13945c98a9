/*
 * Drives a boss enemy that keeps turning relative to a fixed scene point and fires two kinds of
 * projectiles. Start caches the player, the boss transform and the player's Health. It then
 * schedules bossCauSam with InvokeRepeating and starts the spawn_bullet coroutine. Both attack
 * paths spawn at postShootBoss: spawn_bullet fires waves of bulletBoss toward random checkShoot
 * transforms, and bossCauSam launches cau_sam toward a random GameManager point. The static check
 * flag gates both paths; Update clears it once the player object goes inactive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss : MonoBehaviour
{
    private Transform _player;
    public Transform _boss;
    public Health myHeath;
    public GameObject bulletBoss;
    public GameObject cau_sam;
    public GameObject _parent;
    public Transform postShootBoss;
    public float time;
    public float time1;
    public float time2;

    public Transform[] checkShoot;

    public float defaultDamage;
    public float[] timeWait;
    public float[] timeRepeat;
    public float speedCauSam;
    public float timeDestroy;

    GameObject PlayerObj;

    /// <summary>
    /// Static, so clearing it in one Boss stops the attacks of every Boss instance, and any Boss
    /// Start sets it back to true.
    /// </summary>
    public static bool check;
    public float startWait;
    public float spawnWait;
    public float waveWait;

    public float time_delay = 2;
    public float time_delay1 = 2;

    public float speedBoss = 2;

    void Start()
    {
        check = true;
        _player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        _boss = GameObject.FindGameObjectWithTag("boss").GetComponent<Transform>();
        myHeath = _player.gameObject.GetComponent<Health>();
        PlayerObj = GameObject.FindGameObjectWithTag("Player");

        // timeWait and timeRepeat need at least two entries, since index 1 supplies both the first
        // delay and the repeat interval.
        InvokeRepeating("bossCauSam", timeWait[1], timeRepeat[1]);

        StartCoroutine(spawn_bullet());

    }
    void Update()
    {
        if (!PlayerObj.activeInHierarchy)
        {
            check = false;
        }

        time += Time.deltaTime;

        // The vector runs from the point to the boss, so the boss's up axis points away from it;
        // the positive Time.deltaTime factor changes the length but not the direction that
        // transform.up takes.
        Vector3 Forward = Time.deltaTime * (-GameObject.Find("GameObject").transform.GetChild(0).GetChild(1).position + transform.position);

        transform.up = Forward;

        time = 0;
    }
    public void bossShot()
    {
        if (_player == null || gameObject == null) { return; }

        GameObject _bulletBoss = Instantiate(bulletBoss, postShootBoss.position, Quaternion.identity);

        _bulletBoss.transform.up = GameObject.Find("GameObject").transform.GetChild(0).GetChild(1).position - transform.position;

        // The offset is not normalized, so speed grows with distance: an offset of (3, 0) with
        // speedBoss 2 gives a velocity of (6, 0).
        _bulletBoss.GetComponent<Rigidbody2D>().velocity = (checkShoot[UnityEngine.Random.Range(0, checkShoot.Length)].position - transform.position) * speedBoss;
    }
    public void bossCauSam()
    {
        if (_player == null || _boss == null)
        {
            return;
        }
        if (check == true)
        {
            if (gameObject.activeInHierarchy == true)
            {
                // The target is a random GameManager point.
                Transform target = GameManager.instance.points[UnityEngine.Random.Range(0, GameManager.instance.points.Length)];

                var fireball = Instantiate(cau_sam, postShootBoss.position, Quaternion.identity);
                // Velocity is scaled by the fixed time step, not the frame's, so it is the same at
                // any frame rate. For example, an offset of 4 with speedCauSam 100 at 0.02 s gives 8.
                fireball.GetComponent<Rigidbody2D>().velocity = (target.position - transform.GetChild(1).position) * speedCauSam * Time.fixedDeltaTime;

                fireball.GetComponent<_bulletBoss>().v = target;

                Destroy(fireball, timeDestroy);
            }
        }
    }
    IEnumerator spawn_bullet()
    {
        yield return new WaitForSeconds(startWait);
        // check is only tested again after a whole wave and its waveWait, so a wave that has
        // started always finishes.
        while (check == true)
        {

            // The bound is rolled again at every test, and the int Random.Range excludes 6. The
            // first four shots therefore always fire, and a fifth fires only if the roll at that
            // test is 5.
            for (int _i = 0; _i < UnityEngine.Random.Range(4, 6); _i++)
            {
                GameObject _bulletBoss = Instantiate(bulletBoss, postShootBoss.position, Quaternion.identity);

                gameObject.GetComponent<AudioSource>().Play();
                _bulletBoss.transform.up = GameObject.Find("GameObject").transform.GetChild(0).GetChild(1).position - transform.position;
                _bulletBoss.GetComponent<Rigidbody2D>().velocity = (checkShoot[UnityEngine.Random.Range(0, checkShoot.Length)].position - transform.position) * speedBoss;

                yield return new WaitForSeconds(spawnWait);
            }
            yield return new WaitForSeconds(waveWait);
        }
    }
}
