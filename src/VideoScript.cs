/*
 * Holds handlers named for rewarded-video, interstitial and banner ad events. Every body is empty
 * except the rewarded-video closed handler, which starts the "game" BGM.
 */
using UnityEngine;

public class VideoScript : MonoBehaviour
{
    void Start()
    {
    }

    void RewardedVideoAdOpenedEvent()
    {
    }

    void RewardedVideoAdClosedEvent()
    {
        // BGM再生
        Sound.PlayBGM("game");
    }

    void RewardedVideoAvailabilityChangedEvent(bool canShowAd)
    {
    }

    void RewardedVideoAdStartedEvent()
    {
    }

    void RewardedVideoAdEndedEvent()
    {
    }

    void InterstitialAdReadyEvent()
    {
    }

    void InterstitialAdShowSucceededEvent()
    {
    }

    void InterstitialAdClickedEvent()
    {
    }

    void InterstitialAdOpenedEvent()
    {
    }

    void InterstitialAdRewardedEvent()
    {
    }

    void BannerAdLoadedEvent()
    {
    }

    void BannerAdScreenPresentedEvent()
    {
    }

    void BannerAdScreenDismissedEvent()
    {
    }

    void BannerAdLeftApplicationEvent()
    {
    }
}
