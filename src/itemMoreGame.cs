/*
 * Drives one store-link tile: init sets its image, store URL, size and position and starts its
 * animation, and ClickMe opens the URL.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class itemMoreGame : MonoBehaviour
{

    private string urlMore;

    public Image _img;

    public RectTransform _rect;

    public Animator _ani;


    public void init(string _package, Sprite _sprite, Vector2 size, Vector2 pos, Transform _parent)
    {

        _img.sprite = _sprite;

        urlMore = "https://play.google.com/store/apps/details?id=" + _package;
        // A zero size or position keeps the prefab's own value.
        if (size != Vector2.zero)
            _rect.sizeDelta = size;

        // Parenting comes first, so pos is taken as local to _parent.
        transform.parent = _parent;
        if (pos != Vector2.zero)
            _rect.localPosition = pos;
        rung();
    }

    public void ClickMe()
    {
        Application.OpenURL(urlMore);
    }

    void rung()
    {

        _ani.Play("idle", 0, 0);

        // The rung state plays once, 0.8 to 2 seconds after idle restarts; nothing schedules it
        // again.
        Invoke("callrung", UnityEngine.Random.Range(0.8f, 2f));
    }
    void callrung()
    {
        _ani.Play("rung", 0, 0);
    }




}
