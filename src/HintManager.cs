/*
 * Shows the hint or answer text for the stage in UserData.selectStage, read from the scene's
 * StageSetting component. UserData.isAnswer, set by the menu, picks which panel opens first. Each
 * display records a HintOpen or AnswerOpen flag for the stage, which the menu reads to decide
 * whether Popup_ShowMovie must open again, and sends an analytics event only the first time per
 * stage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using SPUtility;
using TMPro;
using SocialConnector;
using strings = RosettaUtil.TextManager.strings;

public class HintManager : LayoutController {

    #region 変数宣言

    private AtlasSprite atlasSprite;
    private StageSettingBase hintData;
    private StageSetting stageSetting;
    public int hintNumber;
    private Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
    public GameObject popup;

    #endregion

    public override IEnumerator OnActiveLayout() {
        ObjectController.GetAllGameObject(GameObject.Find("Canvas"));
        GO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();

        atlasSprite = new AtlasSprite("Images/GameUI_Texture");

        stageSetting = GameObject.Find("StageSetting").GetComponent<StageSetting>();

        this.hintNumber = UserData.selectStage;
        this.hintData = stageSetting.GetStageData(this.hintNumber);

        if (!UserData.isAnswer) {
            this.ShowHint();
        } else {
            this.ShowAnswer();
        }

        yield return null;
    }

    #region ヒントが見れる時のみの処理

    /// <summary>
    /// HintOpen is written on every display, but the separate AnalyticsHint flag lets the event go
    /// out once per stage.
    /// </summary>
    private void SetHint() {
        GO["HintText"].GetComponent<TextMeshProUGUI>().text = hintData.hint;
        UserData.SetFlag("HintOpen" + hintNumber, true);

        if(!UserData.GetFlag("AnalyticsHint" + UserData.selectStage)) {
            UserData.SetFlag("AnalyticsHint" + UserData.selectStage, true);
            Analytics.CustomEvent("ShowHint" + UserData.selectStage);
        }
    }

    /// <summary>
    /// Same pattern as SetHint, with AnswerOpen and an AnalyticsAnswer guard.
    /// </summary>
    private void SetAnswer() {
        GO["AnswerText"].GetComponent<TextMeshProUGUI>().text = hintData.answer;
        UserData.SetFlag("AnswerOpen" + hintNumber, true);

        if (!UserData.GetFlag("AnalyticsAnswer" + UserData.selectStage)) {
            UserData.SetFlag("AnalyticsAnswer" + UserData.selectStage, true);
            Analytics.CustomEvent("ShowAnswer" + UserData.selectStage);
        }
    }

    #endregion

    #region ヒント・答え表示切替

    /// <summary>
    /// Only one panel is active at a time; the text is filled each time it is shown.
    /// </summary>
    public void ShowHint() {
        GO["Hint"].SetActive(true);
        GO["Answer"].SetActive(false);
        this.SetHint();
    }

    public void ShowAnswer() {
        GO["Hint"].SetActive(false);
        GO["Answer"].SetActive(true);
        this.SetAnswer();
    }

    #endregion

    #region ボタンがクリックされたときの処理

    public void OnClickHint() {
        Sound.PlaySE("pyoko");
        this.ShowHint();
    }

    public void OnClickAnswer() {
        Sound.PlaySE("pyoko");
        this.ShowAnswer();
    }

    public void OnClickButtonBack() {
        Sound.PlaySE("pyoko");
        LayoutController.ChangeScene("MenuScene");
    }

    #endregion
}
