/*
 * Confirmation popup shown before starting over. OnActiveLayout fills the text by language; Yes
 * wipes saved data except the sound and review settings and loads MangaScene, and No just closes.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ContinueController : LayoutController {
    static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();

    public void Hide() {
        Destroy(gameObject);
    }

    public override IEnumerator OnActiveLayout() {
        // get GameObject
        ObjectController.GetAllGameObject(gameObject);
        popupGO = ObjectController.ObjectGO;


        // popupGO must contain an entry keyed Text whose object has a TextMeshProUGUI, or the
        // dictionary lookup throws.
        TextMeshProUGUI descriptionText = popupGO["Text"].GetComponent<TextMeshProUGUI>();
        // Any language value other than "Japanese" gets the English message.
        if (Initializer.language != "Japanese") {
            descriptionText.text = "May I erase the data in the middle of the game?"; 
        } else {
            descriptionText.text = "途中までの保存データがあります。\n最初から始める場合保存データは\n削除されます。\nよろしいですか？";

        }
        yield return null;
    }

    public void OnClickButtonYes() {
        Hide();

        // DeleteAll wipes every PlayerPrefs key, so the sound setting and the review opt-out are
        // written back after it.
        int soundEnable = PlayerPrefs.GetInt("Sound_enable", 1);
        bool noReviewPopup = UserData.IsGetNoReviewPopup();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Sound_enable", soundEnable);
        UserData.SetGetNoReviewPopup(noReviewPopup);
        LayoutController.ChangeScene("MangaScene");
    }

    public void OnClickButtonNo() {
        Hide();
    }
}
