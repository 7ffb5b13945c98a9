/*
 * Handles hits for both player and boss projectiles, chosen by this object's tag. A bullet-tagged
 * hit on the boss plays isNo and deals defaultDamePlayer. A bulletBoss hit on Player plays
 * isnoBoss, deals defaultDameBoss and tints the player red until the projectile exits, which
 * clears the tint and destroys the projectile. Going off-camera destroys either kind.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class bullet : MonoBehaviour
{
    private void OnBecameInvisible()
    {
        UnityEngine.Object.Destroy(base.gameObject);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (base.tag == "bullet" && other.tag == "boss" && other != null)
        {
            base.gameObject.GetComponent<Animator>().SetBool("isNo", true);
            other.GetComponent<Health>().takeDamage(GameManager.instance.defaultDamePlayer);
        }
        if (base.tag == "bulletBoss" && other.tag == "Player" && other != null)
        {
            base.gameObject.GetComponent<Animator>().SetBool("isnoBoss", true);
            other.GetComponent<Health>().takeDamage(GameManager.instance.defaultDameBoss);
            other.GetComponent<SpriteRenderer>().color = Color.red;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (base.tag == "bulletBoss" && other.tag == "Player")
        {
            other.GetComponent<SpriteRenderer>().color = Color.white;
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
