using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controls the bins (room 7). The Siamese cat on the bench and the tabby cat in the bin talk on
/// every stage; the tabby takes bread on stage 4 and gives the wine on stage 8 and the Amida on
/// stage 15. The mouse wants the takoyaki on stage 3 and the hopper lies behind the bench on
/// stage 6. On stage 12 the seagull that fled from room 4 hides here until it is tapped.
/// </summary>
public class Room7Controller : LayoutController
{
    GameManager gameManager;
    static Dictionary<string, GameObject> commonGO = new Dictionary<string, GameObject>();
    static Dictionary<string, GameObject> stageGO = new Dictionary<string, GameObject>();
    Animator seagullAnimation;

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
        seagullAnimation = stageGO["SeagullObject"].GetComponent<Animator>();

        gameManager.SetArrow("LR");

        ClickEvent.SetOnClickEvent(commonGO["SyamuCat"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickSyamuCat();
        }, false);
        ClickEvent.SetOnClickEvent(commonGO["CyatoraCat"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickCyatoraCat();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Mouse"], () =>
        {
            if (gameManager.isAnimation) return;
            ItemUseTakoyaki();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Hopping"], () =>
        {
            if (gameManager.isAnimation) return;
            ItemGetHopping();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Seagull"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickSeagull();
        }, false);

        SetStageObject(UserData.selectStage);
        ChangeImagesByFlag();

        yield return null;
    }

    void SetStageObject(int _stageNumber)
    {
        switch (_stageNumber)
        {
            case 3:
                stageGO["Mouse"].SetActive(true);
                break;
            case 6:
                stageGO["Hopping"].SetActive(true);
                break;
        }
    }

    public void ChangeImagesByFlag()
    {
        // The seagull shows once it was tapped in room 4 and leaves once it has been tapped here.
        if (StageFlag.GetStageData("r4_OnClickSeagull") == true)
        {
            stageGO["SeagullObject"].SetActive(true);
        }
        if (StageFlag.GetStageData("r7_OnClickSeagull") == true)
        {
            stageGO["SeagullObject"].SetActive(false);
        }
        if (StageFlag.GetStageData("itemGet14") == true)
        {
            stageGO["Hopping"].SetActive(false);
        }
    }

    #region StageEvent

    static bool IsBreadSelected()
    {
        return UserData.selectedItem >= 5 && UserData.selectedItem <= 8;
    }

    /// <summary>
    /// Bread is only shown to this cat, so it stays in the bag.
    /// </summary>
    private void OnClickSyamuCat()
    {
        if (IsBreadSelected())
        {
            gameManager.ShowTapText("SyamuCat_BreadUse");
            return;
        }
        switch (UserData.selectStage)
        {
            case 12:
            case 14:
                gameManager.ShowTapText("SyamuCat_ST" + UserData.selectStage);
                break;
            default:
                gameManager.ShowTapText("SyamuCat_Common");
                break;
        }
    }

    private void OnClickCyatoraCat()
    {
        switch (UserData.selectStage)
        {
            case 4:
                ItemUseBread();
                break;
            case 7:
            case 10:
            case 11:
            case 12:
            case 14:
                gameManager.ShowTapText("CyatoraCat_ST" + UserData.selectStage);
                break;
            case 8:
                ItemGetByText(17, "WineGet", "CyatoraCat_Common");
                break;
            case 15:
                ItemGetByText(37, "AmidaGet", "AmidaGetAfter");
                break;
            default:
                gameManager.ShowTapText("CyatoraCat_Common");
                break;
        }
    }

    /// <summary>
    /// The bread is one of the three the boss cat in room 10 waits for.
    /// </summary>
    private void ItemUseBread()
    {
        if (StageFlag.GetStageData("r7_BreadUse") == true)
        {
            gameManager.ShowTapText("CyatoraCat_BreadUseAfter");
            return;
        }
        if (IsBreadSelected() == false)
        {
            gameManager.ShowTapText("CyatoraCat_Common");
            return;
        }
        gameManager.UseItem(true);
        StageFlag.SetStageData("r7_BreadUse", true);
        gameManager.ShowTapText("CyatoraCat_BreadUse");
    }

    /// <summary>
    /// GameManager gives the item with the line's follow-up, so a full bag is refused before the
    /// line starts. Once the item is had the cat says the other line.
    /// </summary>
    private void ItemGetByText(int _itemNumber, string _getTextId, string _afterTextId)
    {
        if (StageFlag.GetStageData("itemGet" + _itemNumber) == true)
        {
            gameManager.ShowTapText(_afterTextId);
            return;
        }
        if (StageFlag.GetStageData("ItemMax"))
        {
            gameManager.IsItemMax();
            return;
        }
        gameManager.ShowTapText(_getTextId);
    }

    private void ItemUseTakoyaki()
    {
        if (UserData.selectedItem != 4)
        {
            gameManager.ShowTapText("Mouse");
            return;
        }
        gameManager.UseItem(true);
        StageFlag.SetStageData("itemUse4", true);
        gameManager.StageClear();
    }

    private void ItemGetHopping()
    {
        if (StageFlag.GetStageData("ItemMax"))
        {
            gameManager.IsItemMax();
            return;
        }
        gameManager.GetItem(14);
        StageFlag.SetStageData("itemGet14", true);
        gameManager.ShowTapText("HoppingGet");
        ChangeImagesByFlag();
    }

    private void OnClickSeagull()
    {
        StageFlag.SetStageData("r7_OnClickSeagull", true);
        stageGO["ExclamationMark"].SetActive(true);
        StartAnimation();
    }

    void StartAnimation()
    {
        seagullAnimation.SetTrigger("Move");
    }

    #endregion
}
