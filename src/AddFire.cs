using UnityEngine;

/// <summary>
/// Turns on the first child once, the first frame the box collider is found enabled; the flag keeps
/// it from re-running.
/// </summary>
public class AddFire : MonoBehaviour {

	private BoxCollider boxCollider;
	private bool fireLit;
	// Use this for initialization
	void Start () {
		boxCollider = GetComponent<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () {
		if(fireLit == false && boxCollider.enabled == true)
		{
			gameObject.transform.GetChild(0).gameObject.SetActive(true);
			fireLit = true;
		}

	}
}
