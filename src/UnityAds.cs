using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows rewarded videos through the ad service and pays for each one watched to the end.
/// </summary>
public class UnityAds : MonoBehaviour
{
    public static UnityAds instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowRewardedVideo()
    {
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
    }

    void HandleShowResult(ShowResult result)
    {
        // The reward is the same 1000 coins that CoinController's Y-key shortcut pays.
        if (result == ShowResult.Finished)
        {
            CoinController.instance.AddCoinWatchVideo(1000);
        }
    }
}
