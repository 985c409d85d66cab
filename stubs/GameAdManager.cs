// Stand-in for the ad SDK (com.moogle.gameworks): no ads are fetched; each call writes what
// it would show to the engine log. ShowVideo plays the rewarded video as watched to the end.
using System;
using UnityEngine;

namespace com.moogle.gameworks
{
    /// <summary>Instance finds the scene's T or makes one, kept across scenes.</summary>
    public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Engine.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null)
                        ?? new GameObject(typeof(T).Name).AddComponent<T>();
                    DontDestroyOnLoad(instance.gameObject);
                }
                return instance;
            }
        }

        void Awake()
        {
            if (instance == null) instance = this as T;
            DontDestroyOnLoad(gameObject);
        }
    }
}

public class GameAdManager : com.moogle.gameworks.SingletonMono<GameAdManager>
{
    /// <summary>Returns from the menu before an interstitial.</summary>
    public static int InstCounter = 3;
    /// <summary>Set when a rewarded video was watched to the end.</summary>
    public static bool WatchVideo;

    public void ShowBanner() { Engine.Print("ad: banner"); }

    public void RemoveBanner() { Engine.Print("ad: banner removed"); }

    public void ShowInterstitial() { Engine.Print("ad: interstitial"); }

    /// <summary>Plays the video, then tells the game's listener on this object that it closed.</summary>
    public void ShowVideo(Action onFinished, Action onFailed)
    {
        Engine.Print("ad: rewarded video");
        onFinished();
        SendMessage("RewardedVideoAdClosedEvent");
    }
}
