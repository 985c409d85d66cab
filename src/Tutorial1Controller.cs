/*
 * Two-page tutorial popup. The first click hides page one and shows page two; the second records
 * TutorialFinish and closes the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tutorial1Controller : LayoutController {

    static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();
    AtlasSprite atlasSprite;

    public void Hide() {
        Destroy(gameObject);
    }

    public override IEnumerator OnActiveLayout() {
        // get GameObject
        ObjectController.GetAllGameObject(gameObject);
        popupGO = ObjectController.ObjectGO;
        yield return null;
    }

    // Tutorial用の画像に
    void SetImageOverseas() {
        // 1枚目を入れ替え
        popupGO["Tutorial1"].GetComponent<Image>().sprite = atlasSprite.GetSprite("Tutorial1");
        // Both page images are swapped to atlas sprites of the same names; the keys Tutorial1 and
        // Tutorial2 must be in popupGO.
        popupGO["Tutorial2"].GetComponent<Image>().sprite = atlasSprite.GetSprite("Tutorial2");
    }

    /// <summary>
    /// Counts clicks for this instance; clicks beyond the second match no branch and do nothing.
    /// </summary>
    private int clickCount = 0;
    public void OnClickTutorial() {
        // ２こ出ているので、２つとも表示したら終了
        clickCount++;
        if (clickCount == 1) {
            Next();
        } else if (clickCount == 2) {
            Finish();
        }
    }

    // 2ページ目を表示
    void Next() {
        popupGO["Tutorial1"].SetActive(false);
        popupGO["Tutorial2"].SetActive(true);
    }

    // 完了
    void Finish() {
        UserData.SetFlag("TutorialFinish", true);
        Hide();
    }
}
