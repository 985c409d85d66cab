using UnityEngine;

/// <summary>
/// Boot scene setup, kept across scenes: sound, play count, language and platform. Counts app
/// pauses for the interstitial that GameManager shows.
/// </summary>
public class Initializer : MonoBehaviour {
    public enum PlatformMode {
        iOS,
        Android,
        Other
    }

    public static bool isInitialized = false;
    public static string language = "English";
    public static PlatformMode platformMode = PlatformMode.Other;

    void Start() {
        DontDestroyOnLoad(gameObject);

        language = Application.systemLanguage.ToString();
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            platformMode = PlatformMode.iOS;
        } else if (Application.platform == RuntimePlatform.Android) {
            platformMode = PlatformMode.Android;
        } else {
            platformMode = PlatformMode.Other;
        }

        Sound.Initialize();
        UserData.SetPlayCount();

        isInitialized = true;
    }

    /// <summary>
    /// On resume the pause is counted and flagged for GameManager.Update.
    /// </summary>
    void OnApplicationPause(bool pauseStatus) {
        if (pauseStatus) return;

        UserData.SetInt("PausedCount", UserData.GetInt("PausedCount") + 1);
        UserData.SetFlag("pause", true);
    }
}
