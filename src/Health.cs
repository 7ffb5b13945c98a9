/*
 * Holds hit points that takeDamage lowers and GameManager reads every frame; at zero or below, a
 * coroutine deactivates the object 0.5 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Health : MonoBehaviour
{
    public float heath;
    void Start()
    {
    }
    void Update()
    {
        if (heath <= 0) { return; }
    }
    public void takeDamage(float amount)
    {
        heath -= amount;

        if (heath <= 0)
        {
            StartCoroutine(death());
        }
    }
    IEnumerator death()
    {
        yield return new WaitForSeconds(0.5f);
        gameObject.SetActive(false);
    }
}
