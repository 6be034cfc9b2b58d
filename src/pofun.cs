/*
 * Exposes a static instance, set in Start, that holds a list of board objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class pofun : MonoBehaviour {

    public static pofun instance;

    void Start()
    {
        instance = this;
    }
    public List<GameObject> evlatecBoard = new List<GameObject>();

}
