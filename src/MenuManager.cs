/*
 * Drives the menu for the current stage: shows the stage request text and number from StageSetting
 * and marks the hint and answer buttons with atlas sprites once they have been opened. Hint and
 * answer open in order: the answer needs the hint flag first, and one not yet opened shows
 * Popup_ShowMovie. When GameAdManager.WatchVideo turns true, Update moves on to HintScene, where
 * UserData.isAnswer picks the panel. Other buttons lead back to the game, the story, stage select,
 * sharing or store pages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SocialConnector;
using strings = RosettaUtil.TextManager.strings;
using TMPro;
using SPUtility;
using DG.Tweening;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class MenuManager : LayoutController {

    #region 変数宣言

    public GameObject popup;
    private StageSetting stageSetting;
    private AtlasSprite atlasSprite;
    private TextMeshProUGUI requestTextTM;
    private TextMeshProUGUI requestNumberTM;
    private Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

    #endregion

    public override IEnumerator OnActiveLayout() {
        ObjectController.GetAllGameObject(GameObject.Find("MenuCanvas"));
        GO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();

        stageSetting = GameObject.Find("StageSetting").GetComponent<StageSetting>();
        atlasSprite = new AtlasSprite("Images/GameUI_Texture");
        requestTextTM = GO["Title"].GetComponent<TextMeshProUGUI>();
        requestNumberTM = GO["Number"].GetComponent<TextMeshProUGUI>();

        UserData.SetFlag("IsHint", true);

        this.SetKey();
        this.SetRequestText();

        yield return null;
    }

    /// <summary>
    /// Polled every frame; MovieFinishAction clears WatchVideo after requesting the scene change,
    /// so it fires once.
    /// </summary>
    void Update() {
        if (!GameAdManager.WatchVideo) {
            return;
        }

        this.MovieFinishAction();
    }

    private void MovieFinishAction() {
        LayoutController.ChangeScene("HintScene");
        GameAdManager.WatchVideo = false;
    }

    private void SetRequestText() {
        StageSettingBase stageData = stageSetting.GetStageData(UserData.selectStage);
        requestTextTM.text = stageData.request;
        requestNumberTM.text = "" + UserData.selectStage;
    }

    /// <summary>
    /// With the hint opened, the hint button shows MenuListBaseAfter and the answer button
    /// MenuListBaseWhite; an opened answer then also marks the answer button. Otherwise both keep
    /// their default sprites.
    /// </summary>
    private void SetKey() {
        if (UserData.GetFlag("HintOpen" + UserData.selectStage)) {
            GO["ButtonShowHint"].GetComponent<Image>().sprite = atlasSprite.GetSprite("MenuListBaseAfter");
            GO["ButtonShowAnswer"].GetComponent<Image>().sprite = atlasSprite.GetSprite("MenuListBaseWhite");
        }

        if (UserData.GetFlag("AnswerOpen" + UserData.selectStage)) {
            GO["ButtonShowAnswer"].GetComponent<Image>().sprite = atlasSprite.GetSprite("MenuListBaseAfter");
        }
    }

    #region オブジェクト毎の処理

    /// <summary>
    /// fromMenu makes GameManager keep the bag and room, and the counter feeds GameManager's
    /// interstitial check on entry.
    /// </summary>
    public void OnClickButtonBack() {
        Sound.PlaySE("pyoko");
        UserData.fromMenu = true;

        int counter = UserData.GetInt("showHintCount");
        counter++;
        UserData.SetInt("showHintCount", counter);

        LayoutController.ChangeScene("GameScene");
    }

    /// <summary>
    /// isAnswer is set false before either path, so HintScene opens on the hint panel.
    /// </summary>
    public void OnClickButtonShowHint() {
        Sound.PlaySE("pyoko");
        UserData.isAnswer = false;

        if (!UserData.GetFlag("HintOpen" + UserData.selectStage)) {
            this.OpenPopupShowMovie();
        } else {
            LayoutController.ChangeScene("HintScene");
        }
    }

    /// <summary>
    /// Ignored without even a sound until the hint for this stage has been opened.
    /// </summary>
    public void OnClickButtonShowAnswer() {
        if (!UserData.GetFlag("HintOpen" + UserData.selectStage)) {
            return;
        }

        Sound.PlaySE("pyoko");
        UserData.isAnswer = true;

        if (!UserData.GetFlag("AnswerOpen" + UserData.selectStage)) {
            this.OpenPopupShowMovie();
        } else {
            LayoutController.ChangeScene("HintScene");
        }
    }

    /// <summary>
    /// selectStage is reset to 0 before the story scene opens.
    /// </summary>
    public void OnClickButtonTop() {
        Sound.PlaySE("pyoko");

        UserData.selectStage = 0;
        LayoutController.ChangeScene("StoryScene");
    }

    public void OnClickButtonStageSelect() {
        Sound.PlaySE("pyoko");
        LayoutController.ChangeScene("StageSelectScene");
    }

    /// <summary>
    /// Sets the "Twetter" flag, then hands the share off to the ShareController on the button.
    /// </summary>
    public void OnClickButtonTwitter() {
        Sound.PlaySE("pyoko");

        UserData.SetFlag("Twetter", true);
        GO["ButtonTwitter"].GetComponent<ShareController>().OnClickShare();
    }

    public void OnClickButtonHowTo() {
        Sound.PlaySE("pyoko");
        this.OpenPopupTutorial();
    }

    public void OnClickButtonReview() {
        Sound.PlaySE("pyoko");
        Analytics.CustomEvent("OnClickButtonReview");
        Application.OpenURL(URL.GetStoreURL());
    }

    public void OnClickOtherApp() {
        Sound.PlaySE("pyoko");
        Application.OpenURL(URL.OtherAppURL());
    }

    #endregion

    #region ポップアップを開く

    public void OpenPopupTutorial() {
        GameObject ins = Instantiate(Resources.Load("Prefabs/Popup/Popup_Tutorial1")) as GameObject;
        ins.transform.SetParent(popup.transform, false);
    }

    private void OpenPopupShowMovie() {
        GameObject ins = Instantiate(Resources.Load("Prefabs/Popup/Popup_ShowMovie")) as GameObject;
        ins.transform.SetParent(popup.transform, false);
    }

    private void OpenPopupNoMovie() {
        GameObject ins = Instantiate(Resources.Load("Prefabs/Popup/Popup_NoMovie")) as GameObject;
        ins.transform.SetParent(popup.transform, false);
    }

    #endregion
}
