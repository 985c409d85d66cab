/*
 * Popup telling the player the item slots are full. OnActiveLayout writes the message in Japanese
 * or English according to Initializer.language, and Hide destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ItemMaxController : LayoutController {
    static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();

    public void View() {
    }

    public void Hide() {
        Destroy(gameObject);
    }

    public override IEnumerator OnActiveLayout() {
        // get GameObject
        ObjectController.GetAllGameObject(gameObject);
        popupGO = ObjectController.ObjectGO;

        TextMeshProUGUI descriptionText = popupGO["Text"].GetComponent<TextMeshProUGUI>();
        // Any value other than "Japanese" falls back to English; the Text entry must exist in
        // popupGO.
        if (Initializer.language != "Japanese") {
            descriptionText.text = "Items are full and can not be obtained";
        } else {
            descriptionText.text = "アイテムがいっぱいで\n入手できません";
        }
        yield return null;
    }
}
