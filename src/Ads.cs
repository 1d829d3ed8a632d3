/*
 * Wraps Unity Ads playback in two static calls: ShowAd plays the "video" placement, while
 * ShowRewardedAd plays "rewardedVideo" and routes the outcome to HandleShowResult, which grants
 * coins or resumes time. Neither call does anything when its placement is not ready.
 */
using UnityEngine;

using UnityEngine.Advertisements;

public class Ads : MonoBehaviour {


    public static void ShowAd()
    {

        Debug.LogWarning("ShowAd");

        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");

        }

    }

    public static void ShowRewardedAd()
    {
        Debug.LogWarning("ShowRewardedAd");

        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions
            {

                resultCallback = HandleShowResult
            };

            Advertisement.Show("rewardedVideo", options); 

        }

    }

    /// <summary>
    /// A finished ad adds 100 to the saved "Coins" value, e.g. 250 becomes 350; skipped or failed
    /// ads set Time.timeScale back to 1.
    /// </summary>
    private static void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");

                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                Time.timeScale = 1f;
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                Time.timeScale = 1f;
                break;
        }
    }
}
