/*
 * Attaches an integer ID to a game object and does nothing else.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class SavedObject : MonoBehaviour
{
    public int objectID;
}
