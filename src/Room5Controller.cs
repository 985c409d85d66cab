using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controls the shop (room 5): the grandmother cat, who takes bread (stage 4), sells the rust spray
/// for the coin (stage 5) and makes the apron from the cloth (stage 8), and stage 14's box with its
/// code and the medicine inside.
/// </summary>
public class Room5Controller : LayoutController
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

        ClickEvent.SetOnClickEvent(commonGO["GrandmotherCat"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickGrandmotherCat();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Box"], () =>
        {
            if (gameManager.isAnimation) return;
            gameManager.ShowDetail("Box");
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Medicine"], () =>
        {
            if (gameManager.isAnimation) return;
            ItemGet(36, "MedicineGet");
        }, false);

        SetStageObject(UserData.selectStage);
        ChangeImagesByFlag();

        yield return null;
    }

    void SetStageObject(int _stageNumber)
    {
        switch (_stageNumber)
        {
            case 14:
                stageGO["Box"].SetActive(true);
                break;
        }
    }

    public void ChangeImagesByFlag()
    {
        // Once the box code is solved the box stays open, the medicine inside until it is taken.
        if (StageFlag.GetStageData("R5BoxQuestClear") == true)
        {
            stageGO["Box"].SetActive(false);
            stageGO["BoxOpen"].SetActive(true);
            stageGO["Medicine"].SetActive(true);
        }
        if (StageFlag.GetStageData("itemGet36") == true)
        {
            stageGO["Medicine"].SetActive(false);
        }
    }

    #region StageEvent

    private void OnClickGrandmotherCat()
    {
        switch (UserData.selectStage)
        {
            case 4:
                ItemUseBread();
                break;
            case 5:
                ItemUseCoin();
                break;
            case 8:
                ItemUseCloth();
                break;
            case 9:
                gameManager.ShowTapText("GrandmotherCat_ST9");
                break;
            case 14:
                gameManager.ShowTapText("GrandmotherCat_ST14");
                break;
            default:
                gameManager.ShowTapText("GrandmotherCat_Common");
                break;
        }
    }

    private void ItemUseBread()
    {
        // Room 10's boss cat waits for this flag, with the other two breads given on stage 4.
        if (StageFlag.GetStageData("r5_BreadUse"))
        {
            gameManager.ShowTapText("GrandmotherCat_BreadUseAfter");
            return;
        }
        if (UserData.selectedItem == 5 || UserData.selectedItem == 6 || UserData.selectedItem == 7 || UserData.selectedItem == 8)
        {
            gameManager.UseItem(true);
            StageFlag.SetStageData("r5_BreadUse", true);
            gameManager.ShowTapText("GrandmotherCat_BreadUse");
        }
        else
        {
            gameManager.ShowTapText("GrandmotherCat_Common");
        }
    }

    private void ItemUseCoin()
    {
        if (StageFlag.GetStageData("itemUse12"))
        {
            gameManager.ShowTapText("GrandmotherCat_Common");
            return;
        }
        if (UserData.selectedItem != 12)
        {
            gameManager.ShowTapText("SplayGetBefore_R5");
            return;
        }
        gameManager.UseItem(true);
        StageFlag.SetStageData("itemUse12", true);
        gameManager.ShowTapText("GrandmotherCat_CoinUse");
        // The spray is handed over 2 s later, after the thanks have been shown. Taps and arrows
        // wait for it, so the shop is not left before the spray is given.
        gameManager.isAnimation = true;
        Invoke("ItemGetSplay", 2.0f);
    }

    private void ItemGetSplay()
    {
        gameManager.isAnimation = false;
        ItemGet(13, "SplayGet_R5");
    }

    private void ItemUseCloth()
    {
        // From the cloth she sews the apron that stage 8 asks for.
        if (UserData.selectedItem != 18)
        {
            gameManager.ShowTapText("GrandmotherCat_ST8");
            return;
        }
        gameManager.UseItem(true);
        StageFlag.SetStageData("itemUse18", true);
        gameManager.StageClear();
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

    #endregion
}
