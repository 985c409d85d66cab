/*
 * Popup saying no video is available right now, written in Japanese or English according to
 * Initializer.language; Hide destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class NoMovieController : LayoutController {

    static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();

    public void View() {
    }

    public void Hide() {
        Destroy(gameObject);
    }

    public override IEnumerator OnActiveLayout() {
        // Collects the popup's children by name so popupGO["Text"] can be found. popupGO is static
        // and shared by every instance of this class.
        ObjectController.GetAllGameObject(gameObject);
        popupGO = ObjectController.ObjectGO;

        TextMeshProUGUI descriptionText = popupGO["Text"].GetComponent<TextMeshProUGUI>();
        if (Initializer.language != "Japanese") {
            descriptionText.text = "Please see again later";
        } else {
            descriptionText.text = "ただいま見れる動画はありません\n時間をおいてから\n再度お試しください";
        }
        yield return null;
    }
}
