using UnityEngine;

/// <summary>
/// Copies the player's rotation every frame so this object faces the same way.
/// </summary>
public class ObjectRotation : MonoBehaviour {

    private Transform playerTrans;

    // Use this for initialization
    void Start () {

        playerTrans = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();

    }
	
	// Update is called once per frame
	void Update () {

        transform.rotation = playerTrans.rotation;

    }
}
