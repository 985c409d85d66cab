/*
 * Story-synopsis popup. OnActiveLayout collects its children and writes a fixed Japanese synopsis
 * into Text regardless of the language setting; Hide destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SynopsisController : LayoutController {

    /// <summary>
    /// Static, so it is shared by every instance and overwritten on each activation.
    /// </summary>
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
        descriptionText.text = "海賊たちに勘違いをされ捕まってしまった白ねこ。 \n\n海賊船から無事に脱出したが、そこで出会ったねずみくんと一緒にボートで帰ろうと海を彷徨っていたら・・。";
        yield return null;

    }

    // Manga用の画像に
    AtlasSprite atlasSprite;

    void SetImageOverseas() {
        // Sets the image to the atlas's PreviousImage sprite, then resizes the Image to that
        // sprite's native size.
        popupGO["Image"].GetComponent<Image>().sprite = atlasSprite.GetSprite("PreviousImage");
        popupGO["Image"].GetComponent<Image>().SetNativeSize();
    }
}
