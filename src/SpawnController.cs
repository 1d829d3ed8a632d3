/*
 * Keeps the count of Beast-tagged objects up to MaxBeast. For each attempt, the spawner moves to a
 * random point, casts a ray to find floor, and places a beast there. Pressing C makes one extra
 * attempt.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class SpawnController : MonoBehaviour
{

    public GameObject [] beastPrefab;
    public int MaxBeast;
    public int beastCount;
    public Transform playerPos;

    private float playerDistance;
    private Transform spawnerPos;
    private Vector3 randomPos;
    private float randomValueX;
    private float randomValueZ;
	// Use this for initialization
	void Start ()
	{
	    spawnerPos = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        playerDistance = Vector3.Distance(playerPos.position, transform.position);
        beastCount = GameObject.FindGameObjectsWithTag("Beast").Length;
	    if (Input.GetKeyDown(KeyCode.C))
	    {
	        Spawn();
        }

	    if (beastCount < MaxBeast)
	    {
	        // One attempt is made per missing beast. A miss places nothing, so the gap is retried
	        // next frame.
	        for (var d = 0; d < MaxBeast - beastCount; d++)
	        {
                Spawn();
	        }
	    }
    }

    void Spawn()
    {
        randomValueX = Random.Range(-100f, 100f);
        randomValueZ = Random.Range(-100f, 100f);
        
        // Moves the spawner to a random point in a 200 by 200 square, 20 units up in local space,
        // with a random facing for the ray.
        spawnerPos.localPosition = new Vector3(randomValueX, 20, randomValueZ);
        spawnerPos.localRotation = Random.rotation;

        var beastType = Random.Range(0, beastPrefab.Length);

        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            // A beast spawns only on Floor more than 30 units from the player, at the hit point
            // with no rotation.
            if (hit.collider.gameObject.tag == "Floor" && Vector3.Distance(playerPos.position,hit.point) > 30)
            {
                Instantiate(beastPrefab[beastType], hit.point, Quaternion.identity);
            }
        }
    }
}
