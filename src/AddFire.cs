using UnityEngine;

/// <summary>
/// Turns on the first child once, the first frame the box collider is found enabled; the flag keeps
/// it from re-running.
/// </summary>
public class AddFire : MonoBehaviour {

	private BoxCollider llider;
	private bool kek;
	// Use this for initialization
	void Start () {
		llider = GetComponent<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () {
		if(kek == false && llider.enabled == true)
		{
			gameObject.transform.GetChild(0).gameObject.SetActive(true);
			kek = true;
		}

	}
}
