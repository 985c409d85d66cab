/*
 * After the title logo animation ends, offers the review popup on every third play count unless
 * the player has opted out.
 */
using UnityEngine;

public class LogoAnimationController : MonoBehaviour {
    TitleManager titleManager;

    void Start() {
        titleManager = GameObject.Find("TitleManager").GetComponent<TitleManager>();
    }

    void EndAnimation() {
        // For example, counts 0, 3 and 6 pass, but 4 does not.
        if (UserData.GetPlayCount() % 3 == 0) {
            ShowReviewPopup();
        }
    }

    /// <summary>
    /// 評価を促すポップアップを表示する
    /// </summary>
    void ShowReviewPopup() {
        if (UserData.IsGetNoReviewPopup()) { return; }

        titleManager.OpenPopupReview();
    }
}
