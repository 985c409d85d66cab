using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup asking whether to erase saved progress before starting over.
/// </summary>
public class ContinueController : LayoutController {
    static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();

    public void Hide() {
        Destroy(gameObject);
    }

    public override IEnumerator OnActiveLayout() {
        // get GameObject
        ObjectController.GetAllGameObject(gameObject);
        popupGO = ObjectController.ObjectGO;


        TextMeshProUGUI descriptionText = popupGO["Text"].GetComponent<TextMeshProUGUI>();
        if (Initializer.language != "Japanese") {
            descriptionText.text = "May I erase the data in the middle of the game?"; 
        } else {
            descriptionText.text = "途中までの保存データがあります。\n最初から始める場合保存データは\n削除されます。\nよろしいですか？";

        }
        yield return null;
    }

    public void OnClickButtonYes() {
        Hide();

        // DeleteAll wipes every PlayerPrefs key, including the sound setting and the review
        // opt-out, not just stage progress.
        PlayerPrefs.DeleteAll();
        LayoutController.ChangeScene("MangaScene");
    }

    public void OnClickButtonNo() {
        Hide();
    }
}
