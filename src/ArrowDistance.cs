/*
 * Drives a fired arrow: it is destroyed once more than 150 units from the player, damages a
 * "Beast" it hits and updates the player's enemy health bar, and sticks in anything else except
 * the player for 15 seconds before removal.
 */
using UnityEngine;
using System.Collections;

public class ArrowDistance : MonoBehaviour {

    private Transform playerPos;

    private Rigidbody arrRb;

    private PlayerController player;

    private float Distance;

    public float Damage;

	// Use this for initialization
	void Start () {

        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();

        arrRb = GetComponent<Rigidbody>(); 
        

        playerPos = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();

        	}
	
	// Update is called once per frame
	void Update () {

        Distance = Vector3.Distance(gameObject.transform.position, playerPos.position);

        if(Distance > 150f)
        {
            Destroy(gameObject);
        }

	}

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("Beast"))
        {

            player.beast = true;

            other.gameObject.GetComponent<BeastController>().currHp -= Damage;
            // Beast health starts at 100, so dividing by 100 gives the bar fraction; e.g. 60 hp
            // fills 0.6.
            player.enemyHpbar.fillAmount = other.gameObject.GetComponent<BeastController>().currHp / 100;

            print(other.gameObject.name);

            Destroy(gameObject);


        }
        else if (!other.gameObject.CompareTag("Player"))
        {

            print(other.gameObject.name);

            // Going kinematic freezes the arrow where it struck, so it stays lodged until
            // DestroyArr removes it.
            arrRb.isKinematic = true;

            StartCoroutine(DestroyArr());

        }
    }

    private IEnumerator DestroyArr()
    {

        yield return new WaitForSeconds(15f);

        Destroy(gameObject);

    }
}
