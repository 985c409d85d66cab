/*
 * Runs the stage-clear screen. OnActiveLayout collects the CanvasClear children into GO, shows the
 * clear text for UserData.selectStage, chooses between the Next and List buttons, logs a clear
 * event once per stage and removes the banner. Only then does it set isRead, which lets Update
 * spawn falling paper sprites every 0.1 seconds. Choosing the button also advances the saved
 * LatestStageNumber, and OnClickButtonNext depends on the value that step computes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

using UnityEngine.Analytics;
using System.Collections;
using System.Collections.Generic;
using com.moogle.gameworks;

public class ClearManager : LayoutController
{
    // StageName
    private StageSetting stageSetting;
    private int nextStage;
    private TextMeshProUGUI clearTM;

    // Paper
    private Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
    private AtlasSprite atlasSprite;
    /// <summary>
    /// Stays false until OnActiveLayout has filled GO and atlasSprite, so Update never spawns paper
    /// before those exist.
    /// </summary>
    private bool isRead = false;
    private float interval = 0.1f;
    private float elapsedTime;

    public override IEnumerator OnActiveLayout()
    {
        Sound.StopAllSound();
        Sound.PlaySE("stage_clear");

        ObjectController.GetAllGameObject(GameObject.Find("CanvasClear"));
        GO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();

        // StageName
        stageSetting = GameObject.Find("StageSetting").GetComponent<StageSetting>();

        atlasSprite = new AtlasSprite("Images/TitleUI_Texture");

        clearTM = GO["ClearText"].GetComponent<TextMeshProUGUI>();


        SetClearText();
        SetButton();


        // クリアアナリティック
        if (UserData.GetFlag("AnalyticsClear" + UserData.selectStage) == false)
        {
            // The saved flag makes the custom event fire only on the first clear of each stage,
            // not on replays.
            UserData.SetFlag("AnalyticsClear" + UserData.selectStage, true);
            Analytics.CustomEvent("ClearStage" + UserData.selectStage);
        }

        // バナー削除
        SingletonMono<GameAdManager>.Instance.RemoveBanner();

        isRead = true;
        yield return null;
    }

    /// <summary>
    /// Paper
    /// </summary>
    void Update()
    {
        if (isRead == false) return;
        elapsedTime += Time.deltaTime;
        // Resetting to zero instead of subtracting drops the leftover time, so at 60 fps a paper
        // spawns every sixth frame.
        if (elapsedTime >= interval)
        {
            SetPaperBlizzard();
            elapsedTime = 0f;
        }
    }

    /// <summary>
    /// Paper
    /// </summary>
    void SetPaperBlizzard()
    {
        Transform PaperParent = GO["PaperBlizzardParent"].transform;
        GameObject Paper = Instantiate(Resources.Load("Prefabs/Paper")) as GameObject;
        Paper.transform.SetParent(PaperParent, false);
        // Integer Random.Range excludes the upper bound, so this picks ClearPaper1 through
        // ClearPaper6.
        Paper.GetComponent<Image>().sprite = atlasSprite.GetSprite("ClearPaper" + Random.Range(1, 7));
        Paper.transform.localPosition = new Vector3(Random.Range(-300, 400), Random.Range(700, 600), Paper.transform.localPosition.z);
    }

    /// <summary>
    /// Returns true only when the cleared stage is the latest unlocked one and is not 15. In that
    /// case it also saves LatestStageNumber plus one: for example, latest 3 and selectStage 3 gives
    /// nextStage 4.
    /// </summary>
    private bool IsLatest()
    {
        if (UserData.GetInt("LatestStageNumber") != UserData.selectStage)
        {
            return false;
        }
        if (UserData.selectStage == 15)
        {
            return false;
        }
        nextStage = UserData.GetInt("LatestStageNumber");
        nextStage++;
        UserData.SetInt("LatestStageNumber", nextStage);
        return true;
    }

    private void SetClearText()
    {
        StageSettingBase stageSettingBase = stageSetting.GetStageData(UserData.selectStage);
        clearTM.text = stageSettingBase.clear;
    }

    private void SetButton()
    {
        // Stage 15 always shows only the list button and never calls IsLatest, so the saved latest
        // number does not advance past it.
        if (UserData.selectStage == 15)
        {
            GO["ButtonNext"].SetActive(false);
            GO["ButtonList"].SetActive(true);
            return;
        }
        if (!IsLatest())
        {
            GO["ButtonNext"].SetActive(false);
            GO["ButtonList"].SetActive(true);
        }
        else
        {
            GO["ButtonNext"].SetActive(true);
            GO["ButtonList"].SetActive(false);
        }
    }

    public void OnClickButtonNext()
    {
        Sound.PlaySE("pyoko");
        // nextStage is valid here because ButtonNext is active only after IsLatest has set it.
        UserData.selectStage = nextStage;
        UserData.isNextStage = true;
        ChangeScene("MangaScene");
    }

    public void OnClickButtonList()
    {
        Sound.PlaySE("pyoko");
        ChangeScene("StageSelectScene");
    }

    public void OnClickBanner()
    {
        Analytics.CustomEvent("OnClickBanner");
        Application.OpenURL(URL.HelpTheCat1URL());
    }
}
