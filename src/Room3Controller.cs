using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controls the garden (room 3) behind room 1's door: the door home, the flowers, the warehouse
/// (the stool inside on stage 2, the rusted door on stage 5) and stage 10's cactus.
/// </summary>
public class Room3Controller : LayoutController
{
    GameManager gameManager;
    static Dictionary<string, GameObject> commonGO = new Dictionary<string, GameObject>();
    static Dictionary<string, GameObject> stageGO = new Dictionary<string, GameObject>();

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

        // The down arrow leads to the street (room 4); GameManager's Down button knows the way.
        gameManager.SetArrow("B");

        ClickEvent.SetOnClickEvent(commonGO["HouseDoor"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickHouseDoor();
        }, false);
        ClickEvent.SetOnClickEvent(commonGO["Flower"], () =>
        {
            if (gameManager.isAnimation) return;
            gameManager.ShowTapText("Flower");
        }, false);
        ClickEvent.SetOnClickEvent(commonGO["WarehouseDoor"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickWarehouseDoor();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Step"], () =>
        {
            if (gameManager.isAnimation) return;
            ItemGet(2, "StepGet");
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Cactus"], () =>
        {
            if (gameManager.isAnimation) return;
            ItemUseScoop();
        }, false);

        SetStageObject(UserData.selectStage);
        ChangeImagesByFlag();

        yield return null;
    }

    void SetStageObject(int _stageNumber)
    {
        switch (_stageNumber)
        {
            case 10:
                stageGO["Cactus"].SetActive(true);
                break;
        }
    }

    public void ChangeImagesByFlag()
    {
        // Only stage 2's key opens the warehouse; the stool inside shows until it is taken.
        if (StageFlag.GetStageData("r3_WarehouseOpen") == true)
        {
            commonGO["WarehouseDoor"].SetActive(false);
            commonGO["WarehouseDoorOpen"].SetActive(true);
            stageGO["Step"].SetActive(true);
        }
        if (StageFlag.GetStageData("itemGet2") == true)
        {
            stageGO["Step"].SetActive(false);
        }
    }

    #region StageEvent

    private void OnClickHouseDoor()
    {
        UserData.nowRoomNumber = 1;
        gameManager.ChangeRoom(UserData.nowRoomNumber);
    }

    private void OnClickWarehouseDoor()
    {
        switch (UserData.selectStage)
        {
            case 2:
                if (ItemUse(1, "WarehouseKeyUseBefore", "WarehouseKeyUse"))
                {
                    StageFlag.SetStageData("r3_WarehouseOpen", true);
                    ChangeImagesByFlag();
                }
                break;
            case 5:
                // The spray frees the rusted door; the hammer behind it is stage 5's request.
                if (ItemUse(13, "WarehouseSplayUseBefore", "WarehouseSplayUse"))
                {
                    gameManager.StageClear();
                }
                break;
            default:
                gameManager.ShowTapText("WarehouseKeyUseBefore");
                break;
        }
    }

    /// <summary>
    /// Uses the item on the warehouse door if it is the one selected; else the door's line.
    /// </summary>
    private bool ItemUse(int _itemNumber, string _textBefore, string _textUse)
    {
        if (UserData.selectedItem != _itemNumber)
        {
            gameManager.ShowTapText(_textBefore);
            return false;
        }
        gameManager.UseItem(true);
        StageFlag.SetStageData("itemUse" + _itemNumber, true);
        gameManager.ShowTapText(_textUse);
        return true;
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

    private void ItemUseScoop()
    {
        // The scoop digs under the cactus and is kept; the key is there only once.
        if (UserData.selectedItem != 21)
        {
            return;
        }
        gameManager.UseItem(false);
        if (StageFlag.GetStageData("itemGet23") == false)
        {
            ItemGet(23, "KeyGet_R3");
        }
    }

    #endregion
}
