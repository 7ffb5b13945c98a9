/*
 * Spins the player around its parent's pivot while the object tagged boss is active, and fires
 * projectiles at the boss on demand. Start caches the boss and sets the spin rate from
 * defaultNumber, Update drives move, and ChangeDirection flips the rate's sign. shoot1 is the
 * public firing path: it spawns at _postShoot, plays the attached AudioSource and aims from this
 * player toward the boss.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    public float speed;

    public Transform target;

    public int wayPointIndex;

    public GameObject bullet;

    public Vector3 dir;

    public Transform _postShoot;

    public Transform _boss;

    public float time;

    public float time1;

    public float time_delay;

    public bool control;

    public float defaultNumber;

    public float defaultDamge;

    public Health myHeath;

    private GameObject bossObj;

    private void Start()
    {
        // Negated, so the first spin runs opposite to defaultNumber's sign: 90 gives -90 degrees
        // per second of parent rotation.
        this.speed = -this.defaultNumber;
        this._boss = GameObject.FindGameObjectWithTag("boss").GetComponent<Transform>();
        this.bossObj = GameObject.FindGameObjectWithTag("boss");
    }

    private void Update()
    {
        // Movement and the timer freeze while the boss is inactive, and bossObj must have been
        // found in Start because this line dereferences it.
        if (!this.bossObj.activeInHierarchy)
        {
            return;
        }
        if (this._boss == null)
        {
            return;
        }
        this.move();
        this.time += Time.deltaTime;
    }

    public void move()
    {
        base.transform.parent.Rotate(0f, 0f, this.speed * Time.smoothDeltaTime);
    }

    /// <summary>
    /// Nothing calls this; the shoot button calls shoot1.
    /// </summary>
    private void shoot()
    {
        this.time += Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Space) && this.time >= this.time_delay)
        {
            GameObject _bullet = UnityEngine.Object.Instantiate(this.bullet, this._postShoot.position, Quaternion.identity);
            _bullet.transform.right = this._boss.position - base.transform.position;
            _bullet.GetComponent<Rigidbody2D>().velocity = (this._boss.position - base.transform.position) * 5f;
        }
    }

    public void shoot1()
    {
        if (!this.bossObj.activeInHierarchy)
        {
            return;
        }
        GameObject _bullet = UnityEngine.Object.Instantiate(this.bullet, this._postShoot.position, Quaternion.identity);
        base.gameObject.GetComponent<AudioSource>().Play();
        _bullet.transform.right = this._boss.position - base.transform.position;
        // The offset is not normalized, so speed grows with distance: a boss 3 units away gives a
        // bullet speed of 6 units per second.
        _bullet.GetComponent<Rigidbody2D>().velocity = (this._boss.position - base.transform.position) * 2f;
    }

    public void ChangeDirection()
    {
        if (!this.bossObj.activeInHierarchy)
        {
            return;
        }
        // The sign flip reverses the orbit, the 180 degree turn faces the player the other way,
        // and the parent step applies one frame of the new direction at once.
        this.speed = this.speed * -1f;
        base.transform.Rotate(0f, 0f, 180f);
        base.transform.parent.Rotate(0f, 0f, this.speed * Time.smoothDeltaTime);
    }
}
