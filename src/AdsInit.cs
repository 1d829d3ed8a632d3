/*
 * Initializes Unity Ads on Start, skipping the call if it is already initialized.
 */
using UnityEngine;

public class AdsInit : MonoBehaviour
{
 
    void Start ()
    {
	if(!UnityEngine.Advertisements.Advertisement.isInitialized)
	{
	UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
	}
	}

}
