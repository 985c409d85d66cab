/*
 * Pages through a strip of comic panels for the opening, a stage interlude or the ending by
 * sliding one container left 1000 units per page with a DOTween move. OnActiveLayout chooses the
 * mode from the isEnding stage flag and selectStage, loads the stage's sprite atlas, activates the
 * matching container and resets to page 0. Next and Return change clickCount, which sets the
 * target x; past the last page Next leaves for StoryScene, or ClearScene after the ending. On the
 * last ending page the paging buttons give way to title, review and other-app buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MangaSceneManager : LayoutController {

    #region 変数宣言

    private AtlasSprite atlasSprite;
    public Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
    public string status;
    private Transform moveTF;
    private int clickCount = 0;
    public GameObject popup;

    /// <summary>
    /// Offset per page: page n sits at n × -1000, e.g. page 3 at -3000.
    /// </summary>
    private float moveDistance = -1000f;
    private float movePosition;

    /// <summary>
    /// Last page index for each mode; Next on that page leaves the scene, so the opening has pages
    /// 0 to 3, a stage 0 to 1 and the ending 0 to 7.
    /// </summary>
    private int openingMax = 3;
    private int stageMax = 1;
    private int endingMax = 7;

    #endregion

    #region OnActiveLayout起動時に呼ばれるメソッド

    public override IEnumerator OnActiveLayout() {
        ObjectController.GetAllGameObject(GameObject.Find("CanvasManga"));
        GO = ObjectController.ObjectGO;

        // Stages share atlases in groups: 2–4, 5–7, 8–10, 11–13, then 14–15; any other value,
        // including stage 1, uses the first atlas.
        switch (UserData.selectStage) {
            case 2:
            case 3:
            case 4:
                this.atlasSprite = new AtlasSprite("Images/MangaStage1_Texture");
                break;

            case 5:
            case 6:
            case 7:
                this.atlasSprite = new AtlasSprite("Images/MangaStage2_Texture");
                break;

            case 8:
            case 9:
            case 10:
                this.atlasSprite = new AtlasSprite("Images/MangaStage3_Texture");
                break;

            case 11:
            case 12:
            case 13:
                this.atlasSprite = new AtlasSprite("Images/MangaStage4_Texture");
                break;

            case 14:
            case 15:
                this.atlasSprite = new AtlasSprite("Images/MangaStage5_Texture");
                break;

            default:
                this.atlasSprite = new AtlasSprite("Images/MangaStage1_Texture");
                break;
        }

        UserData.isManga = true;

        Sound.StopAllSound();
        Sound.PlayBGM("manga");

        ClickEvent.SetOnClickEvent(GO["ButtonNext"], () => this.OnClickButtonNext());
        ClickEvent.SetOnClickEvent(GO["ButtonReturn"], () => this.OnClickButtonReturn());
        ClickEvent.SetOnClickEvent(GO["ButtonTitle"], () => this.OnClickButtonTitle());
        ClickEvent.SetOnClickEvent(GO["ButtonReview"], () => this.OnClickButtonReview());
        ClickEvent.SetOnClickEvent(GO["ButtonOtherApp"], () => this.OnClickButtonOtherApp());

        // The ending flag wins over the stage number, so even stage 1 plays the ending when
        // isEnding is set; only Stage mode loads per-stage sprites.
        if (StageFlag.GetStageData("isEnding")) {
            status = "Ending";
        } else if (UserData.selectStage == 1) {
            status = "Opening";
        } else {
            status = "Stage";
            this.SetStageManga();
        }

        if (status == "Opening") {
            //状態がOpening、Ending、それ以外の時のそれぞれで、必要なオブジェクトを取得し、アクティベートを調整
            GO["Opening"].SetActive(true);
            GO["Stage"].SetActive(false);
            GO["Ending"].SetActive(false);
            this.moveTF = GO["Opening"].transform;

        } else if (status == "Stage") {
            //状態がOpening、Ending、それ以外の時のそれぞれで、必要なオブジェクトを取得し、アクティベートを調整
            GO["Opening"].SetActive(false);
            GO["Stage"].SetActive(true);
            GO["Ending"].SetActive(false);
            this.moveTF = GO["Stage"].transform;

        } else if (status == "Ending") {
            //状態がOpening、Ending、それ以外の時のそれぞれで、必要なオブジェクトを取得し、アクティベートを調整
            GO["Opening"].SetActive(false);
            GO["Stage"].SetActive(false);
            GO["Ending"].SetActive(true);
            this.moveTF = GO["Ending"].transform;
        }

        //UIの位置、移動数調整
        this.moveTF.localPosition = new Vector3(0, 0, 0);
        this.clickCount = 0;

        GameAdManager.Instance.RemoveBanner();

        yield return null;
    }

    #endregion

    #region ステージ後漫画の調整

    /// <summary>
    /// Fills two panels by atlas name, e.g. stage 5 loads "StageManga_5_1" and "StageManga_5_2".
    /// </summary>
    private void SetStageManga() {
        for (int i = 1; i <= 2; i++) {
            GO["StageManga_" + i].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("StageManga_" + UserData.selectStage + "_" + i);
        }
    }

    #endregion

    #region 各ボタンがクリックされた時の処理

    /// <summary>
    /// E.g. in the opening on page 3, Next opens StoryScene; on page 1 it moves to page 2 and
    /// tweens x to -2000 over 0.5 s.
    /// </summary>
    public void OnClickButtonNext() {
        Sound.PlaySE("pyoko");

        if (status == "Opening" && clickCount >= openingMax) {
            LayoutController.ChangeScene("StoryScene");

        } else if (status == "Stage" && clickCount >= stageMax) {
            LayoutController.ChangeScene("StoryScene");

        } else if (status == "Ending" && clickCount >= endingMax) {
            LayoutController.ChangeScene("ClearScene");

        } else {
            clickCount++;
            movePosition = moveDistance * clickCount;
            this.moveTF.DOLocalMove(new Vector3(movePosition, 0, 0), 0.5f);
            this.SetButtonReturn();
        }

    }

    /// <summary>
    /// Does nothing on page 0; otherwise steps back one page with the same tween.
    /// </summary>
    public void OnClickButtonReturn() {
        Sound.PlaySE("pyoko");

        if (clickCount == 0) {
            return;
        }

        clickCount--;
        movePosition = moveDistance * clickCount;
        this.moveTF.DOLocalMove(new Vector3(movePosition, 0, 0), 0.5f);
        this.SetButtonReturn();
    }

    /// <summary>
    /// selectStage is reset to 0 before returning to the title.
    /// </summary>
    public void OnClickButtonTitle() {
        Sound.PlaySE("pyoko");
        UserData.selectStage = 0;
        LayoutController.ChangeScene("TitleScene");
    }

    public void OnClickButtonReview() {
        Sound.PlaySE("pyoko");
        Application.OpenURL(URL.GetStoreURL());
    }

    public void OnClickButtonOtherApp() {
        Sound.PlaySE("pyoko");
        Application.OpenURL(URL.OtherAppURL());
    }

    #endregion

    #region 戻るボタンの表示と、EDの演出調整

    /// <summary>
    /// The return button is hidden on page 0 and shown on every later page.
    /// </summary>
    private void SetButtonReturn() {
        if (clickCount == 0) {
            GO["ButtonReturn"].SetActive(false);
        } else {
            GO["ButtonReturn"].SetActive(true);
        }

        // On the last ending page the paging buttons hide and the end buttons appear after a 1 s
        // delay.
        if (status == "Ending" && clickCount == endingMax) {
            GO["ButtonReturn"].SetActive(false);
            GO["ButtonNext"].SetActive(false);
            // StartAnimation is reached only by name through Invoke, so renaming it breaks the
            // ending buttons.
            Invoke("StartAnimation", 1.0f);
        }
    }

    private void StartAnimation() {
        GO["ButtonTitle"].SetActive(true);
        GO["ButtonReview"].SetActive(true);
        GO["ButtonOtherApp"].SetActive(true);
        GO["FinishMark"].SetActive(true);
    }

    #endregion

    #region 各種ポップアップ

    public void OpenPopupSynopsis() {
        GameObject ins = Instantiate(Resources.Load("Prefabs/Popup/Popup_Synopsis")) as GameObject;
        ins.transform.SetParent(popup.transform, false);
    }

    #endregion

}
