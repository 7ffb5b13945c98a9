/*
 * Shows one store-link tile picked at random from ObjProfile, placed under this object at PosObj.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Type3Control : MonoBehaviour
{

    public Vector2 sizeObj;

    public Vector2 PosObj;

    public Obj2[] ObjProfile;

    public GameObject ObjMore;


    void Start()
    {
        // The int Random.Range excludes its upper bound, so every index is valid; the array needs
        // at least one entry.
        int _index = UnityEngine.Random.Range(0, ObjProfile.Length);
        GameObject _objSmall = Instantiate(ObjMore);
        _objSmall.GetComponent<itemMoreGame>().init(ObjProfile[_index]._package, ObjProfile[_index]._sprite, sizeObj, PosObj, transform);
    }
}
