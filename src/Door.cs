using UnityEngine;

/// <summary>
/// Mirrors the open flag into the animator's "Open" parameter every frame.
/// </summary>
public class Door : MonoBehaviour {

	private Animator anim;
	public bool open;

	// Use this for initialization
	void Start () {
	
		anim = GetComponent<Animator> ();

	}
	
	// Update is called once per frame
	void Update () {
	
		if (open) 
		{

			anim.SetBool ("Open", true);
		} else 
		{
			anim.SetBool ("Open", false);
		}



	}
	

}
