/*
 * Moves a boss projectile under its own velocity until it is more than 4.5 units from
 * GameManager's center, then circles that center. An object tagged causam that touches a Player
 * with positive health takes GameManager's defaultHeath from it, plays isCSNo and is destroyed
 * after half a second. Leaving the camera view also destroys it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _bulletBoss : MonoBehaviour
{
    public GameObject _player;

    public Transform v;

    public GameObject _boss;

    private bool S;

    public float speed;

    public float speedRotateDefalt;

    private void OnBecameInvisible()
    {
        UnityEngine.Object.Destroy(base.gameObject);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (base.tag == "causam" && other.tag == "Player" && other.GetComponent<Health>().heath > 0f)
        {
            other.GetComponent<Health>().heath -= GameManager.instance.defaultHeath;
            base.gameObject.GetComponent<Animator>().SetBool("isCSNo", true);
            UnityEngine.Object.Destroy(base.gameObject, 0.5f);
        }
    }

    private void Start()
    {
        if (this._player != null)
        {
            this._player = GameObject.FindGameObjectWithTag("Player");
        }
        if (this._boss != null)
        {
            this._boss = GameObject.FindGameObjectWithTag("boss");
        }
        this.speed = this.speedRotateDefalt;
    }

    private void Update()
    {
        this.fly();
    }

    private void fly()
    {
        if (Vector2.Distance(base.transform.position, GameManager.instance.center.position) > 4.5f)
        {
            // Zeroing velocity hands motion from physics to RotateAround, so the orbit radius
            // stays near the distance at which the projectile passed 4.5.
            base.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            base.transform.RotateAround(GameManager.instance.center.position, Vector3.forward, this.speed * Time.smoothDeltaTime);
        }
    }
}
