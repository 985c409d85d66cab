/*
 * Lets the player pick a stage. It lays out pages of stage slots and locks the stages past the
 * latest one reached. A tap on an open stage clears the stage flags and starts that stage's story.
 * Stage data comes page by page from StageSetting, and the saved "LatestStageNumber" decides which
 * stages are locked.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Stage select: pages of maxList stages with number and request; stages past the latest are
/// locked. Picking one starts its story from a fresh stage.
/// </summary>
public class StageSelectManager : LayoutController {
    /// <summary>
    /// Number of slots on each page. The canvas needs objects named Stage_, Number_, Request_ and
    /// Lock_ for each slot from 1 to this count.
    /// </summary>
    public static int maxList = 6;

    public GameObject popup;
    private StageSetting stageSetting;
    private Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
    /// <summary>
    /// Stages of the current page, keyed by stage number and not by slot.
    /// </summary>
    private Dictionary<int, StageSettingBase> pageData = new Dictionary<int, StageSettingBase>();
    private int page = 1;

    public override IEnumerator OnActiveLayout() {
        ObjectController.GetAllGameObject(GameObject.Find("CanvasStageSelect"));
        GO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();

        // 初回は1面から
        if (UserData.GetInt("LatestStageNumber") == 0) {
            UserData.SetInt("LatestStageNumber", 1);
        }

        stageSetting = GameObject.Find("StageSetting").GetComponent<StageSetting>();

        for (int i = 1; i <= maxList; i++) {
            // Each lambda gets its own copy of the slot number. If the loop variable were captured
            // directly, every slot would read its final value, maxList + 1.
            int i_Copy = i;
            ClickEvent.SetOnClickEvent(GO["Stage_" + i_Copy], () => OnClickStage(i_Copy));
        }

        SetPage();
        yield return null;
    }

    /// <summary>
    /// Fills the slots with page's stages; slots past the last stage are hidden.
    /// </summary>
    private void SetPage() {
        pageData = stageSetting.GetStageDataList(page);
        // Stage number shown in slot 1. For example, page 2 gives 6 * 1 + 1 = 7, so the slots show
        // stages 7 to 12.
        int first = maxList * (page - 1) + 1;
        for (int i = 1; i <= maxList; i++) {
            StageSettingBase stage;
            // A stage number missing from the page data hides its slot, which covers a short last
            // page.
            if (!pageData.TryGetValue(first + i - 1, out stage)) {
                GO["Stage_" + i].SetActive(false);
                continue;
            }
            GO["Stage_" + i].SetActive(true);
            GO["Number_" + i].GetComponent<TextMeshProUGUI>().text = "" + stage.stageNumber;
            GO["Request_" + i].GetComponent<TextMeshProUGUI>().text = stage.request;
            GO["Lock_" + i].SetActive(IsLocked(stage.stageNumber));
        }
        GO["ButtonReturn"].SetActive(page > 1);
        GO["ButtonNext"].SetActive(page < StageSetting.GetMaxPage());
    }

    private bool IsLocked(int _stageNumber) {
        return _stageNumber > UserData.GetInt("LatestStageNumber");
    }

    private void OnClickStage(int _slot) {
        // Same mapping as SetPage, so page 2, slot 3 is stage 9.
        int stageNumber = maxList * (page - 1) + _slot;
        if (IsLocked(stageNumber)) {
            return;
        }
        Sound.PlaySE("pyoko");
        // The flags and counters are cleared before the story starts, so the stage always begins
        // fresh, even when it is replayed.
        StageFlag.ResetStageData();
        UserData.selectStage = stageNumber;
        UserData.isOldStage = true;
        LayoutController.ChangeScene("StoryScene");
    }

    public void OnClickButtonNext() {
        Sound.PlaySE("pyoko");
        page++;
        SetPage();
    }

    public void OnClickButtonReturn() {
        Sound.PlaySE("pyoko");
        page--;
        SetPage();
    }

    public void OnClickButtonHowTo() {
        Sound.PlaySE("pyoko");
        GameObject ins = Instantiate(Resources.Load("Prefabs/Popup/Popup_TutorialStageSelect")) as GameObject;
        ins.transform.SetParent(popup.transform, false);
    }

    public void OnClickButtonBack() {
        Sound.PlaySE("pyoko");
        LayoutController.ChangeScene("TitleScene");
    }
}
