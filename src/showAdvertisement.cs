using UnityEngine;
using UnityEngine.Advertisements;
public class showAdvertisement : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID");
    }

    public void NonSkipableAd()
    {
        // Show runs only when the rewarded ad is ready. Otherwise the call does nothing.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleAdResult;
            Advertisement.Show("rewardedVideo", options);
            


        }
    }

    /// <summary>
    /// Plays the default placement, and only when an ad is ready. No result is handled here.
    /// </summary>
    public void NormalAd()
    {
        if (Advertisement.IsReady())
        {
            
            Advertisement.Show();
            


        }

    }

    void HandleAdResult(ShowResult result)
    {
        switch (result) {
            case ShowResult.Finished:
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;


        }
    }
}
