/*
 * Destroys its own GameObject one second after Start, using a coroutine delay.
 */
using UnityEngine;
using System.Collections;

public class Destroy : MonoBehaviour {

   
	void Start () {

        StartCoroutine(Destr());

	}

   private IEnumerator Destr()
    {

        yield return new WaitForSeconds(1f);

        Destroy(gameObject);

    }
}
