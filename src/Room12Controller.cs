using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controls the pier (room 12): the wine and the picture open their details, and on stage 11 the
/// fishing rod is cast into the sea.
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
        ClickEvent.SetOnClickEvent(stageGO["Sea"], () =>
        {
            if (gameManager.isAnimation) return;
            ItemUseFishingRod();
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
                stageGO["Wine"].SetActive(true);
                break;
            case 11:
                stageGO["Sea"].SetActive(true);
                break;
            case 14:
                stageGO["Picture"].SetActive(true);
                break;
        }
    }

    public void ChangeImagesByFlag()
    {
        // The line and float show only while the rod is in the water.
        stageGO["FishingObject"].SetActive(StageFlag.GetStageData("r12_itemUseFishingRod"));
    }

    #region StageEvent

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

    #endregion
}
