using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Code of the shop's box (room 5, stage 14): one panel cycles the pictures of a crab, an octopus,
/// a fish and a shrimp (1 to 4); the answer is the shrimp, the picture on the pier.
/// </summary>
public class DetailBoxController : LayoutController
{
    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    GameManager gameManager;
    AtlasSprite atlasSprite;

    int answer = 1;
    const int correctAnswer = 4;

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        atlasSprite = new AtlasSprite("Images/InGame/GameDetailTexture1");
        gameManager.SetArrow(string.Empty);

        ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () =>
        {
            gameManager.HideDetail();
        }, false);
        ClickEvent.SetOnClickEvent(roomGO["Panel_1"], () =>
        {
            OnClickPanel();
        }, true);
        ClickEvent.SetOnClickEvent(roomGO["ButtonOK"], () =>
        {
            if (!StageFlag.GetStageData("R5BoxQuestClear"))
            {
                AnswerCheck();
            }
            else
            {
                gameManager.HideDetail();
            }
        }, false);
        Reset();
        yield return null;
    }

    /// <summary>
    /// Sets the panel back to the crab.
    /// </summary>
    private void Reset()
    {
        answer = 1;
        ShowPanel();
    }

    private void OnClickPanel()
    {
        if (StageFlag.GetStageData("R5BoxQuestClear"))
        {
            return;
        }
        Sound.PlaySE("pyoko");
        answer = answer < 4 ? answer + 1 : 1;
        ShowPanel();
    }

    private void ShowPanel()
    {
        roomGO["Panel_1"].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("Room5Box_Picture_" + answer);
    }

    private void AnswerCheck()
    {
        if (answer != correctAnswer)
        {
            gameManager.ShowTapText("QuestFailure");
            Reset();
            return;
        }
        StageFlag.SetStageData("R5BoxQuestClear", true);
        gameManager.ShowTapText("QuestClear");
    }
}
