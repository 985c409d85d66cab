using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controls the kitchen (room 2), right of room 1: the high cupboard, the cupboard under the sink
/// with its code, and the stage objects (the table, the honey, the memo, the milk and the bowl for
/// the apple pie).
/// </summary>
public class Room2Controller : LayoutController
{
    GameManager gameManager;
    static Dictionary<string, GameObject> commonGO = new Dictionary<string, GameObject>();
    static Dictionary<string, GameObject> stageGO = new Dictionary<string, GameObject>();

    /// <summary>
    /// The four things the bowl takes for the apple pie: apple, honey, flour and butter.
    /// </summary>
    static readonly int[] pieItems = { 29, 15, 31, 33 };

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = false;

        ObjectController.GetAllGameObject(GameObject.Find("CommonObject"));
        commonGO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();

        ObjectController.GetAllGameObject(GameObject.Find("ProprietaryObject"));
        stageGO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        gameManager.SetArrow("L");

        ClickEvent.SetOnClickEvent(commonGO["ShelfTop"], () =>
        {
            if (gameManager.isAnimation) return;
            ItemUseStep();
        }, false);
        ClickEvent.SetOnClickEvent(commonGO["SinkDoor"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickSinkDoor();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Table"], () =>
        {
            if (gameManager.isAnimation) return;
            gameManager.StageClear();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Honey"], () =>
        {
            if (gameManager.isAnimation) return;
            ItemGet(15, "HoneyGet");
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Milk"], () =>
        {
            if (gameManager.isAnimation) return;
            ItemGet(30, "MilkGet");
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Bowl"], () =>
        {
            if (gameManager.isAnimation) return;
            ItemUseBowl();
        }, false);

        SetStageObject(UserData.selectStage);
        ChangeImagesByFlag();

        yield return null;
    }

    void SetStageObject(int _stageNumber)
    {
        switch (_stageNumber)
        {
            case 1:
                stageGO["Table"].SetActive(true);
                break;
            case 13:
                stageGO["Milk"].SetActive(true);
                stageGO["Bowl"].SetActive(true);
                break;
        }
    }

    public void ChangeImagesByFlag()
    {
        // The cupboard opens by a tap on stage 7 and by the sink code on stages 10 and 13. Open,
        // it holds the honey on stages 7 and 13 and the memo on stage 10.
        if (IsSinkOpen())
        {
            commonGO["SinkDoor"].SetActive(false);
            commonGO["SinkDoorOpen"].SetActive(true);
            if (UserData.selectStage == 10)
            {
                stageGO["SinkMemo"].SetActive(true);
            }
            else
            {
                stageGO["Honey"].SetActive(true);
            }
        }
        if (StageFlag.GetStageData("itemGet15") == true)
        {
            stageGO["Honey"].SetActive(false);
        }
        if (StageFlag.GetStageData("itemGet30") == true)
        {
            stageGO["Milk"].SetActive(false);
        }
    }

    #region StageEvent

    bool IsSinkOpen()
    {
        return StageFlag.GetStageData("r2_SinkOpen") || StageFlag.GetStageData("R2SinkQuestClear");
    }

    private void ItemUseStep()
    {
        // The fan of stage 2 is up in the high cupboard, reached only by standing on the stool.
        if (UserData.selectStage != 2 || UserData.selectedItem != 2)
        {
            gameManager.ShowTapText("ShelfTop");
            return;
        }
        gameManager.UseItem(true);
        StageFlag.SetStageData("itemUse2", true);
        gameManager.StageClear();
    }

    private void OnClickSinkDoor()
    {
        switch (UserData.selectStage)
        {
            case 7:
                StageFlag.SetStageData("r2_SinkOpen", true);
                ChangeImagesByFlag();
                break;
            case 10:
            case 13:
                // The door stays shut until the code is solved; then ChangeImagesByFlag hides it.
                gameManager.ShowDetail("Sink");
                break;
        }
    }

    private void ItemGet(int _itemNumber, string _textId)
    {
        if (StageFlag.GetStageData("ItemMax"))
        {
            gameManager.IsItemMax();
            return;
        }
        gameManager.GetItem(_itemNumber);
        StageFlag.SetStageData("itemGet" + _itemNumber, true);
        gameManager.ShowTapText(_textId);
        ChangeImagesByFlag();
    }

    private void ItemUseBowl()
    {
        switch (UserData.selectedItem)
        {
            case 29:
                PutInBowl("AppleUse");
                break;
            case 15:
                PutInBowl("HoneyUse");
                break;
            case 31:
                PutInBowl("FlourUse");
                break;
            case 33:
                PutInBowl("ButterUse");
                break;
        }
    }

    private void PutInBowl(string _textId)
    {
        StageFlag.SetStageData("itemUse" + UserData.selectedItem, true);
        gameManager.UseItem(true);
        gameManager.ShowTapText(_textId);
        // The pie comes out 2 s later, after the last line has been shown. Taps and arrows wait
        // for it, so the room is not left before the pie is given.
        if (IsPieReady())
        {
            gameManager.isAnimation = true;
            Invoke("ItemGetApplePie", 2.0f);
        }
    }

    bool IsPieReady()
    {
        foreach (int item in pieItems)
        {
            if (StageFlag.GetStageData("itemUse" + item) == false) return false;
        }
        return true;
    }

    private void ItemGetApplePie()
    {
        gameManager.isAnimation = false;
        ItemGet(34, "ApplePieGet");
    }

    #endregion
}
