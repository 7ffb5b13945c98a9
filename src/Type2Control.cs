/*
 * Builds a horizontal row of store-link tiles: Start sizes the content for every Obj2 entry, then
 * instantiates ObjMore for each entry and passes it to itemMoreGame.init.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Type2Control : MonoBehaviour
{
    public Vector2 SizeScrollView;

    public RectTransform _rect;

    public RectTransform _rectContent;

    public Vector2 sizeObj;

    public Vector2 distanceObj;

    public Obj2[] ObjProfile;

    public GameObject ObjMore;


    void Start()
    {
        if (SizeScrollView != Vector2.zero)
            _rect.sizeDelta = SizeScrollView;
        // n tiles plus n−1 gaps plus a 100 margin: 3 tiles 200 wide with 20 gaps give 600 + 40 +
        // 100 = 740.
        _rectContent.sizeDelta = new Vector2((sizeObj.x * (ObjProfile.Length)) + (distanceObj.x * (ObjProfile.Length - 1)) + 100f, 0);
        for (int i = 0; i < ObjProfile.Length; i++)
        {
            GameObject _objSmall = Instantiate(ObjMore);
            // With those numbers, tile 0 sits at x = 590, tile 1 at 370 and tile 2 at 150, so the
            // row runs right to left.
            _objSmall.GetComponent<itemMoreGame>().init(ObjProfile[i]._package, ObjProfile[i]._sprite, sizeObj, new Vector2(_rectContent.sizeDelta.x - ((i + 0.5f) * sizeObj.x + i * distanceObj.x + 50), -_rect.sizeDelta.y / 2), _rectContent.transform);
        }
    }

}

[System.Serializable]
public class Obj2
{
    public string _package;
    public Sprite _sprite;
}
