using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static face over one full-screen black Image, kept across scenes. isBlackOuting is true from
/// ToBlack until the FromBlack fade has ended.
/// </summary>
public static class BlackOutController {
    public static bool isBlackOuting = false;
    static Image blackImage;
    static float fadeTime = 0.3f;

    static Image GetImage() {
        if (blackImage == null) {
            GameObject gameObject = new GameObject("BlackOut");
            GameObject.DontDestroyOnLoad(gameObject);
            blackImage = gameObject.AddComponent<Image>();
            blackImage.color = new Color(0f, 0f, 0f, 0f);
        }
        return blackImage;
    }

    /// <summary>
    /// Fades the screen to black, then calls _action.
    /// </summary>
    public static void ToBlack(Action _action) {
        isBlackOuting = true;
        GetImage().DOFade(1f, fadeTime).OnComplete(() => _action());
    }

    public static void FromBlack() {
        GetImage().DOFade(0f, fadeTime).OnComplete(() => isBlackOuting = false);
    }
}
