/*
 * Gives a resource object 100 health and a random count of 3 to 6 on start, alongside an item
 * list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class ResourceController : MonoBehaviour {

    public float resHealth;
    public int resCount;

    public List<Item> items = new List<Item>();

    void Start()
    {
        resHealth = 100;
        resCount = Random.Range(3, 7);
    }
	
}
