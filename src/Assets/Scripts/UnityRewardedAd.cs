/*
 * Shows the rewarded video placement and passes rewardCoins, 100 by default, to
 * PlayerPrefsHandler.SetCoinsPref only when the result is Finished. A skipped or failed view gives
 * nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityRewardedAd : MonoBehaviour
{
    public static UnityRewardedAd instance;
    public string placementId = "rewardedVideo";
    public int rewardCoins = 100;

    void Awake ()
    {
        instance = this;
    }

    public void ShowRewardedAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(placementId, options);
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            PlayerPrefsHandler.SetCoinsPref(rewardCoins);
        }
    }
}
