using UnityEngine;

/// <summary>
/// Pulses the UI scale between 0.875 and 1.125; Sin(time*4) gives one cycle every about 1.57
/// seconds.
/// </summary>
public class AutoScale : MonoBehaviour {

    private float time;

    private RectTransform rect;
   
	// Use this for initialization
	void Start () {

        rect = GetComponent<RectTransform>();

	}
	
	// Update is called once per frame
	void Update () {

        time += Time.deltaTime;
         
        float scale = Mathf.Sin(time * 4) * 0.125f + 1;
 
        rect.localScale = new Vector3(scale, scale, scale);

        

	}
}
