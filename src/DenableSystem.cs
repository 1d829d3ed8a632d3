/*
 * Hides its own GameObject 0.1 seconds after Start by deactivating it from a coroutine.
 */
using UnityEngine;
using System.Collections;

public class DenableSystem : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
        StartCoroutine(Hide());

	}

    IEnumerator Hide()
    {
        yield return new WaitForSeconds(0.1f);

        gameObject.SetActive(false);

    }
}
