/*
 * Static audio manager. Initialize builds a persistent parent object and three registries. Each
 * Play call then creates a child GameObject with a SoundPlayer and stores it by name, and the Stop
 * calls fade those players out and drop them. The on/off setting is kept in PlayerPrefs under
 * Sound_enable and takes effect through AudioListener.volume.
 */
using System.Collections.Generic;
using UnityEngine;

public class Sound : MonoBehaviour {
    /// <summary>
    /// Multiplies every per-call volume when playback starts; for example, 0.5 with volume 0.8
    /// gives 0.4.
    /// </summary>
    public static float                        masterVolume       = 1f;
    static Transform                           parent;
    static Dictionary<string, SoundPlayer>     BGM;
    static Dictionary<string, SoundPlayer>     SE;
    static Dictionary<string, SoundPlayer>     Voice;
    static bool                                _isEnable          = true;
    public static bool                         isEnable           { get { return _isEnable; } }
    /// <summary>
    /// Set true when a voice starts, and set false by SoundPlayer when any non-looping clip
    /// finishes.
    /// </summary>
    public static bool                         isLipAnimation;
    static bool                                isInitialized;

    // --------------------------------------------------
    // public methods
    // --------------------------------------------------
    public static void Initialize() {
        // Must run before any Play or Stop call, because the dictionaries are null until here;
        // repeat calls do nothing.
        if (isInitialized) return;

        GameObject gameObject     = new GameObject("Sound");
        parent                    = gameObject.transform;
        // The parent survives scene loads, so players parented to it keep playing across scenes.
        GameObject.DontDestroyOnLoad(gameObject);

        BGM                       = new Dictionary<string, SoundPlayer>();
        SE                        = new Dictionary<string, SoundPlayer>();
        Voice                     = new Dictionary<string, SoundPlayer>();

        // A missing key defaults to 1, so sound starts on; a stored 0 mutes all audio at once.
        _isEnable                 = PlayerPrefs.GetInt("Sound_enable", 1) == 1;
        if (!_isEnable) AudioListener.volume = 0f;

        isInitialized             = true;
    }

    public static void PlayBGM(string fileName, float volume = 1f) {
        // 前回と同じなら止める
        if (BGM.ContainsKey(fileName)) return;

        // Only one BGM plays at a time. Any other track is faded out in 0.2s before the new one
        // starts.
        StopBGM(0.2f);

        // 子の作成
        GameObject gameObject     = new GameObject("BGM_" + fileName);
        gameObject.transform.parent = parent;

        // 新規再生
        BGM[fileName]             = gameObject.AddComponent<SoundPlayer>();
        // Loads from Resources under Sounds/BGM and loops; a name that isn't found loads as null.
        BGM[fileName].Play(Resources.Load("Sounds/BGM/" + fileName) as AudioClip, volume, true);
    }

    public static void StopBGM(float fadeTime = 0.5f) {
        foreach (KeyValuePair<string, SoundPlayer> pair in BGM) {
            pair.Value.FadeOut(fadeTime);
        }

        // The dictionary is replaced rather than cleared, and the fading players destroy
        // themselves when their fade completes.
        BGM                       = new Dictionary<string, SoundPlayer>();
    }

    public static void PlaySE(string fileName, float volume = 1f) {
        // 前回と同じのSEを止める
        StopSE(fileName);

        // ボイスを止める
        StopAllVoice();

        // 子の作成
        GameObject gameObject     = new GameObject("SE_" + fileName);
        gameObject.transform.parent = parent;

        // 新規再生
        SE[fileName]              = gameObject.AddComponent<SoundPlayer>();
        // Non-looping, so the player removes itself once the clip ends.
        SE[fileName].Play(Resources.Load("Sounds/SE/" + fileName) as AudioClip, volume, false);
    }

    public static void StopSE(string fileName) {
        if (!SE.ContainsKey(fileName)) return;

        // Entries for finished SEs stay in the dictionary after their player destroys itself; the
        // null checks here and in StopAllSE cover those entries.
        if (SE[fileName] != null) SE[fileName].FadeOut(0.5f);
        SE.Remove(fileName);
    }

    public static void StopAllSE() {
        foreach (KeyValuePair<string, SoundPlayer> pair in SE) {
            if (pair.Value == null) continue;
            pair.Value.FadeOut(0.5f);
        }

        SE                        = new Dictionary<string, SoundPlayer>();
    }

    public static void PlayVoice(string characterName, string fileName, float volume = 1f) {
        // 他のボイスを止める
        StopAllVoice();

        // 子の作成
        GameObject gameObject     = new GameObject("Voice_" + fileName);
        gameObject.transform.parent = parent;

        // 新規再生
        Voice[characterName]      = gameObject.AddComponent<SoundPlayer>();
        // Voices are keyed by character, but StopAllVoice above leaves at most one playing. Files
        // load from Sounds/Voise.
        Voice[characterName].Play(Resources.Load("Sounds/Voise/" + fileName) as AudioClip, volume, false);
        isLipAnimation            = true;
    }

    public static void StopVoice(string characterName) {
        if (!Voice.ContainsKey(characterName)) return;

        if (Voice[characterName] != null) Voice[characterName].FadeOut(0f);
        Voice.Remove(characterName);
    }

    public static void StopAllVoice() {
        foreach (KeyValuePair<string, SoundPlayer> pair in Voice) {
            if (pair.Value == null) continue;
            pair.Value.FadeOut(0f);
        }

        Voice                     = new Dictionary<string, SoundPlayer>();
    }

    public static void StopAllSound() {
        StopBGM(0.5f);
        StopAllSE();
        StopAllVoice();
    }

    /// <summary>
    /// The choice is saved to PlayerPrefs, so Initialize restores it the next time it runs.
    /// </summary>
    public static void SetSoundEnable() {
        _isEnable                 = true;
        AudioListener.volume      = 1f;
        Debug.Log("音出る");
        PlayerPrefs.SetInt("Sound_enable", 1);
    }

    public static void SetSoundDisable() {
        _isEnable                 = false;
        AudioListener.volume      = 0f;
        Debug.Log("音出ない");
        PlayerPrefs.SetInt("Sound_enable", 0);
    }
}
