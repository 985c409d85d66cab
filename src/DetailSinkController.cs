using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Code of the cupboard under the sink (room 2). Stage 13: three panels each cycle red, yellow,
/// blue (1, 2, 3), answer blue, yellow, red (the hint is room 9's name plate). Stage 10: four
/// panels each cycle the letters A to Z (1 to 26), answer F, O, U, R (the airship's letters).
/// </summary>
public class DetailSinkController : LayoutController
{
    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    GameManager gameManager;
    AtlasSprite atlasSprite;

    /// <summary>
    /// Index 0 has no panel because panels run from 1; it stays 0, as correctAnswer[0] does.
    /// </summary>
    int[] answer;
    int[] correctAnswer;
    /// <summary>
    /// The value after which a panel wraps back to 1: 3 colours or 26 letters.
    /// </summary>
    int maxNumber;

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        atlasSprite = new AtlasSprite("Images/InGame/GameDetailTexture1");
        gameManager.SetArrow(string.Empty);

        if (UserData.selectStage == 10)
        {
            correctAnswer = new int[] { 0, 6, 15, 21, 18 };
            maxNumber = 26;
            roomGO["Panel_4"].SetActive(true);
        }
        else
        {
            correctAnswer = new int[] { 0, 3, 2, 1 };
            maxNumber = 3;
        }

        ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () =>
        {
            gameManager.HideDetail();
        }, false);
        for (int i = 1; i < correctAnswer.Length; i++)
        {
            int i_Copy = i;
            ClickEvent.SetOnClickEvent(roomGO["Panel_" + i_Copy], () =>
            {
                OnClickPanel(i_Copy);
            }, true);
        }
        ClickEvent.SetOnClickEvent(roomGO["ButtonOK"], () =>
        {
            if (!StageFlag.GetStageData("R2SinkQuestClear"))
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
    /// Sets every panel back to the first colour or letter.
    /// </summary>
    private void Reset()
    {
        answer = new int[correctAnswer.Length];
        for (int i = 1; i < answer.Length; i++)
        {
            answer[i] = 1;
            ShowPanel(i);
        }
    }

    private void OnClickPanel(int buttonNumber)
    {
        if (StageFlag.GetStageData("R2SinkQuestClear"))
        {
            return;
        }
        Sound.PlaySE("pyoko");
        if (answer[buttonNumber] < maxNumber)
        {
            answer[buttonNumber]++;
        }
        else
        {
            answer[buttonNumber] = 1;
        }
        ShowPanel(buttonNumber);
    }

    private void ShowPanel(int buttonNumber)
    {
        string spriteName = UserData.selectStage == 10 ? "Room2Sink_Letter_" + (char)('A' + answer[buttonNumber] - 1) : "Room2Sink_Color_" + answer[buttonNumber];
        roomGO["Panel_" + buttonNumber].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite(spriteName);
    }

    /// <summary>
    /// A wrong guess sets every panel back, so the whole code is entered again.
    /// </summary>
    private void AnswerCheck()
    {
        for (int i = 1; i < answer.Length; i++)
        {
            if (answer[i] != correctAnswer[i])
            {
                gameManager.ShowTapText("QuestFailure");
                Reset();
                return;
            }
        }
        StageFlag.SetStageData("R2SinkQuestClear", true);
        gameManager.ShowTapText("QuestClear");
    }
}
