using System.Collections;
using UnityEngine;

/// <summary>
/// Title screen: Start begins stage 1 (asking first when a game was started before), Continue
/// goes to stage select; the logo animation opens the review pop-up.
/// </summary>
public class TitleManager : LayoutController {
    public GameObject popup;

    public override IEnumerator OnActiveLayout() {
        yield return null;
    }

    public void OnClickButtonStart() {
        Sound.PlaySE("pyoko");
        UserData.selectStage = 1;
        // 前回のエンディングのフラグを残さない
        StageFlag.ResetStageData();

        // 途中のデータがあれば確認する
        if (UserData.GetFlag("GameStart")) {
            OpenPopup("Prefabs/Popup/Popup_Continue");
        } else {
            LayoutController.ChangeScene("MangaScene");
        }
    }

    public void OnClickButtonContinue() {
        Sound.PlaySE("pyoko");
        LayoutController.ChangeScene("StageSelectScene");
    }

    public void OpenPopupReview() {
        OpenPopup("Prefabs/Popup/Popup_Review");
    }

    void OpenPopup(string _path) {
        GameObject ins = Instantiate(Resources.Load(_path)) as GameObject;
        ins.transform.SetParent(popup.transform, false);
    }
}
