using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controls the takoyaki shop (room 6). The clerk turns the octopus into takoyaki on stage 3 and
/// hands out flour on stage 13, the binoculars read the airship's code on stage 10, and the
/// hopping cat takes the hopper on stage 6. On stage 12 the seagull that fled from room 4 hides
/// here until it is tapped.
/// </summary>
public class Room6Controller : LayoutController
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

        ClickEvent.SetOnClickEvent(commonGO["Clerk"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickClerk();
        }, false);
        ClickEvent.SetOnClickEvent(commonGO["Airship"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickAirship();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["HoppingCat"], () =>
        {
            if (gameManager.isAnimation) return;
            ItemUseHopping();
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
            case 6:
                stageGO["HoppingCat"].SetActive(true);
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
        if (StageFlag.GetStageData("r6_OnClickSeagull") == true)
        {
            stageGO["SeagullObject"].SetActive(false);
        }
        // With the hopper the cat joins the jumping cats, whose heights are the gate code.
        if (StageFlag.GetStageData("r6_HoppingUse") == true)
        {
            stageGO["HoppingCat"].SetActive(false);
            stageGO["JumpCats"].SetActive(true);
        }
        if (StageFlag.GetStageData("r6_AirshipLook") == true)
        {
            stageGO["AirshipCode"].SetActive(true);
        }
    }

    #region StageEvent

    private void OnClickClerk()
    {
        switch (UserData.selectStage)
        {
            case 3:
                ItemUseOctopus();
                break;
            case 4:
            case 12:
                gameManager.ShowTapText("Clerk_ST" + UserData.selectStage);
                break;
            case 13:
                ItemGetFlour();
                break;
            default:
                gameManager.ShowTapText("Clerk_Common");
                break;
        }
    }

    /// <summary>
    /// Without the octopus the clerk asks for it, which lets it show in room 9; once it has been
    /// handed over the clerk only greets.
    /// </summary>
    private void ItemUseOctopus()
    {
        if (StageFlag.GetStageData("itemUse3") == true)
        {
            gameManager.ShowTapText("Clerk_Common");
            return;
        }
        if (UserData.selectedItem != 3)
        {
            StageFlag.SetStageData("r6_ClerkTap", true);
            gameManager.ShowTapText("Clerk_ST3");
            return;
        }
        gameManager.UseItem(true);
        StageFlag.SetStageData("itemUse3", true);
        gameManager.ShowTapText("OctopusUse");
        // The takoyaki comes 2 s later, after the clerk's thanks; taps and the arrows wait till
        // then, so leaving the room can't lose it.
        gameManager.isAnimation = true;
        Invoke("ItemGetTakoyaki", 2.0f);
    }

    private void ItemGetTakoyaki()
    {
        gameManager.isAnimation = false;
        if (StageFlag.GetStageData("ItemMax"))
        {
            gameManager.IsItemMax();
            return;
        }
        gameManager.GetItem(4);
        StageFlag.SetStageData("itemGet4", true);
        gameManager.ShowTapText("TakoyakiGet");
    }

    /// <summary>
    /// GameManager gives the flour with the line's follow-up, so a full bag is refused before the
    /// line starts. Once the flour is had the clerk only greets.
    /// </summary>
    private void ItemGetFlour()
    {
        if (StageFlag.GetStageData("itemGet31") == true)
        {
            gameManager.ShowTapText("Clerk_Common");
            return;
        }
        if (StageFlag.GetStageData("ItemMax"))
        {
            gameManager.IsItemMax();
            return;
        }
        gameManager.ShowTapText("FlourGet");
    }

    /// <summary>
    /// The binoculars only look, so they stay in the bag.
    /// </summary>
    private void OnClickAirship()
    {
        if (UserData.selectStage == 10 && UserData.selectedItem == 22)
        {
            gameManager.UseItem(false);
            StageFlag.SetStageData("r6_AirshipLook", true);
            ChangeImagesByFlag();
            return;
        }
        gameManager.ShowTapText("Airship");
    }

    private void ItemUseHopping()
    {
        if (UserData.selectedItem != 14)
        {
            gameManager.ShowTapText("HoppingUseBefor");
            return;
        }
        gameManager.UseItem(true);
        StageFlag.SetStageData("r6_HoppingUse", true);
        gameManager.ShowTapText("HoppingUse");
        ChangeImagesByFlag();
    }

    private void OnClickSeagull()
    {
        StageFlag.SetStageData("r6_OnClickSeagull", true);
        stageGO["ExclamationMark"].SetActive(true);
        StartAnimation();
    }

    void StartAnimation()
    {
        seagullAnimation.SetTrigger("Move");
    }

    #endregion
}
