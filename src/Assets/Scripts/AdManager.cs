using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
    public static AdManager instance;

    void Awake ()
    {
        instance = this;
    }

    // one interstitial a game: Restart and Main Menu clear hasAdShown
    public void ShowAd()
    {
        if (!StaticValuesOfGame.hasAdShown)
        {
            Advertisement.Show();
            StaticValuesOfGame.hasAdShown = true;
        }
    }
}
