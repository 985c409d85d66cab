/*
 * Review request popup. OnActiveLayout sets a fixed Chinese message regardless of language. The
 * review button opens the store page from URL.GetStoreURL and closes the popup, and the not-show
 * button saves the opt-out that LogoAnimationController checks before offering the popup again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ReviewController : LayoutController {

    static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();

    public void Hide() {
        Destroy(gameObject);
    }

    public override IEnumerator OnActiveLayout() {
        // get GameObject
        ObjectController.GetAllGameObject(gameObject);
        popupGO = ObjectController.ObjectGO;

        TextMeshProUGUI descriptionText = popupGO["Text"].GetComponent<TextMeshProUGUI>();
        descriptionText.text = "为了以后可以做出更好的作品\n请给我们个评价喵";
        yield return null;

    }

    // Review用の画像に
    AtlasSprite atlasSprite;

    void SetImageOverseas() {
        // Swaps the image and three buttons to atlasSprite sprites looked up by name; each key
        // must exist in popupGO.
        popupGO["Image"].GetComponent<Image>().sprite = atlasSprite.GetSprite("ReviewImage");
        popupGO["ButtonReview"].GetComponent<Image>().sprite = atlasSprite.GetSprite("ButtonEvaluation");
        popupGO["ButtonLater"].GetComponent<Image>().sprite = atlasSprite.GetSprite("ButtonLater");
        popupGO["ButtonNotShow"].GetComponent<Image>().sprite = atlasSprite.GetSprite("ButtonNotShow");
    }

    // Reviewへ飛ばす
    public void OnClickButtonReview() {
        Application.OpenURL(URL.GetStoreURL());
        Hide();
    }

    // 押した時に、二度と出ないようにする
    public void OnClickButtonNotShow() {
        UserData.SetGetNoReviewPopup(true);
        Hide();
    }
}
