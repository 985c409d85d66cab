/*
 * One playing clip per GameObject. Play adds and starts an AudioSource scaled by
 * Sound.masterVolume; non-looping players poll until silent and then destroy themselves, and
 * FadeOut tweens the volume to zero before Stop destroys the object. FadeOut and Stop need Play to
 * have run first.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class SoundPlayer : MonoBehaviour {
    AudioSource audioSource;
    /// <summary>
    /// Shared by every instance, so polling allocates no new wait object.
    /// </summary>
    static WaitForSeconds autoDestroyWait = new WaitForSeconds(0.5f);

    // --------------------------------------------------
    // public methods
    // --------------------------------------------------
    public void Play(AudioClip clip, float volume, bool isLoop) {
        audioSource               = gameObject.AddComponent<AudioSource>();
        audioSource.loop          = isLoop;
        audioSource.clip          = clip;
        audioSource.volume        = Sound.masterVolume * volume;
        audioSource.Play();

        // 停止したら削除
        if (!isLoop) StartCoroutine(AutoDestroy());
    }

    public void FadeOut(float fadeTime) {
        // Fades to silence over fadeTime, then stops and removes the player.
        audioSource.DOFade(0f, fadeTime).SetEase(Ease.InCubic).OnComplete(Stop);
    }

    public void Stop() {
        audioSource.loop          = false;
        audioSource.Stop();
        Destroy(gameObject);
    }

    // --------------------------------------------------
    // private methods
    // --------------------------------------------------
    IEnumerator AutoDestroy() {
        while (audioSource.isPlaying) {
            yield return autoDestroyWait;
        }

        // Clears Sound.isLipAnimation whenever any one-shot ends, SE included.
        Sound.isLipAnimation      = false;
        Destroy(gameObject);
    }
}
