/*
 * Handles the clear button. Clicks are ignored while GameManager.isAnimation is set; otherwise a
 * sound plays and the game loads the ending manga scene after stage 15, or the clear scene after
 * any other stage.
 */
using UnityEngine;

public class ClearController : LayoutController {
    GameManager gameManager;

    void Start () {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        ClickEvent.SetOnClickEvent(GameObject.Find("ButtonClear"), () => {
            if (gameManager.isAnimation) return;
            OnClickButtonClear();
        }, false);
    }

    void StartAnimation() {
        // 背景をクリックできなくする
        gameManager.isAnimation = true;
    }

    void EndAnimation() {
        gameManager.isAnimation = false;
    }

    void OnClickButtonClear() {
        if (gameManager.isAnimation) return;

        // Only stage 15 takes this branch; for example, stage 14 plays the sound and goes to
        // ClearScene.
        if (UserData.selectStage == 15) {
            // 最終ステージなら、エンディングにいく
            Sound.PlaySE("pyoko");
            StageFlag.SetStageData("isEnding", true);
            ChangeScene("MangaScene");
        } else {
            Sound.PlaySE("pyoko");
            ChangeScene("ClearScene");
        }
    }
}
