using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controls the pier (room 12): the rods are cast into the sea, the wine collector takes the wine
/// on stage 8 and then shows his collection, the black cat takes stage 10's key, the curry cat
/// stage 13's apple pie, and the picture opens its detail on stage 14.
/// </summary>
public class Room12Controller : LayoutController
{
    GameManager gameManager;
    static Dictionary<string, GameObject> commonGO = new Dictionary<string, GameObject>();
    static Dictionary<string, GameObject> stageGO = new Dictionary<string, GameObject>();
    Animator fishingAnimation;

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
        fishingAnimation = stageGO["FishingObject"].GetComponent<Animator>();

        gameManager.SetArrow("L");

        ClickEvent.SetOnClickEvent(stageGO["Wine"], () =>
        {
            if (gameManager.isAnimation) return;
            gameManager.ShowDetail("Wine");
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Picture"], () =>
        {
            if (gameManager.isAnimation) return;
            gameManager.ShowDetail("Picture");
        }, false);
        ClickEvent.SetOnClickEvent(commonGO["Sea"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickSea();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["WineCat"], () =>
        {
            if (gameManager.isAnimation) return;
            ItemUseWine();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["WoodBox"], () =>
        {
            if (gameManager.isAnimation) return;
            gameManager.ShowTapText("WoodBox_ST" + UserData.selectStage);
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["KuroCat"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickKuroCat();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["PeryCat"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickPeryCat();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["SignBoard"], () =>
        {
            if (gameManager.isAnimation) return;
            gameManager.ShowTapText("SignBoard");
        }, false);

        SetStageObject(UserData.selectStage);
        ChangeImagesByFlag();

        yield return null;
    }

    void SetStageObject(int _stageNumber)
    {
        switch (_stageNumber)
        {
            case 8:
                stageGO["WineCat"].SetActive(true);
                stageGO["WoodBox"].SetActive(true);
                break;
            case 10:
                stageGO["WoodBox"].SetActive(true);
                stageGO["KuroCat"].SetActive(true);
                break;
            case 13:
                stageGO["PeryCat"].SetActive(true);
                break;
            case 14:
                stageGO["Picture"].SetActive(true);
                stageGO["PeryCat"].SetActive(true);
                stageGO["SignBoard"].SetActive(true);
                break;
            case 15:
                stageGO["KuroCat"].SetActive(true);
                break;
        }
    }

    public void ChangeImagesByFlag()
    {
        // The line and float show only while the rod is in the water.
        stageGO["FishingObject"].SetActive(StageFlag.GetStageData("r12_itemUseFishingRod"));
        // The collector shows his wines only once the last one has been brought.
        stageGO["Wine"].SetActive(StageFlag.GetStageData("r12_WineUse"));
    }

    #region StageEvent

    /// <summary>
    /// The tank can't reach the water from the pier, so it stays in the bag.
    /// </summary>
    private void OnClickSea()
    {
        if (UserData.selectedItem == 19)
        {
            gameManager.ShowTapText("TankUse_R12");
            return;
        }
        ItemUseFishingRod();
    }

    /// <summary>
    /// The rod (24) fishes up the next catch; the legendary rod (28) lands the last fish.
    /// </summary>
    private void ItemUseFishingRod()
    {
        if (UserData.selectedItem != 24 && UserData.selectedItem != 28)
        {
            return;
        }
        StageFlag.SetStageData("r12_itemUseFishingRod", true);
        ChangeImagesByFlag();
        fishingAnimation.SetTrigger(UserData.selectedItem == 24 ? "Fishing" : "Hirame");
    }

    private void ItemUseWine()
    {
        if (StageFlag.GetStageData("r12_WineUse") == true)
        {
            gameManager.ShowTapText("WineUseAfter");
            return;
        }
        if (UserData.selectedItem != 17)
        {
            gameManager.ShowTapText("WineUseBefore");
            return;
        }
        gameManager.UseItem(true);
        StageFlag.SetStageData("r12_WineUse", true);
        gameManager.ShowTapText("WineUse");
        ChangeImagesByFlag();
    }

    /// <summary>
    /// On stage 10 the key to the paint box clears the stage; without it the cat asks for help,
    /// which brings the boots cat to the beach (room 11).
    /// </summary>
    private void OnClickKuroCat()
    {
        if (UserData.selectStage == 15)
        {
            gameManager.ShowTapText("KuroCat_ST15");
            return;
        }
        if (UserData.selectedItem != 23)
        {
            StageFlag.SetStageData("r12_KuroCatTalkOK", true);
            gameManager.ShowTapText("KuroCat_ST10");
            return;
        }
        gameManager.UseItem(true);
        StageFlag.SetStageData("itemUse23", true);
        gameManager.StageClear();
    }

    /// <summary>
    /// On stage 13 the apple pie clears the stage. Otherwise the first talk of a stage is the long
    /// one and later taps give the short line.
    /// </summary>
    private void OnClickPeryCat()
    {
        bool stage13 = UserData.selectStage == 13;
        if (stage13 && UserData.selectedItem == 34)
        {
            gameManager.UseItem(true);
            StageFlag.SetStageData("itemUse34", true);
            gameManager.StageClear();
            return;
        }
        if (StageFlag.GetStageData("r12_PeryCatTalk") == false)
        {
            StageFlag.SetStageData("r12_PeryCatTalk", true);
            gameManager.ShowTapText(stage13 ? "PeryCat_ST13" : "PeryCat_ST14Before");
        }
        else
        {
            gameManager.ShowTapText(stage13 ? "PeryCat_ST13_Second" : "PeryCat_ST14After");
        }
    }

    #endregion
}
