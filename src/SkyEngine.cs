/*
 * Drifts an object forward at a random 2 to 5 units per second. Once its local z reaches 800, it
 * wraps back to z -400 and rerolls its speed.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class SkyEngine : MonoBehaviour
{
    public float Speed;

    // Use this for initialization
    void Start()
    {
        Speed = Random.Range(2f, 5f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.forward*Time.deltaTime*Speed);
        if (transform.localPosition.z >= 800)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y , - 400);
            Speed = Random.Range(2f, 5f);
        }
    }
}
