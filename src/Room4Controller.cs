using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controls the street in front of the shop (room 4), with the ways to the park (room 9) and the
/// sea (room 10). The patched cat sits here on every stage; on stage 12 the seagull starts here
/// and flees when tapped.
/// </summary>
public class Room4Controller : LayoutController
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

        ClickEvent.SetOnClickEvent(commonGO["ArrowPark"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickArrow(9);
        }, false);
        ClickEvent.SetOnClickEvent(commonGO["ArrowSea"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickArrow(10);
        }, false);
        ClickEvent.SetOnClickEvent(commonGO["BuchiCat"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickBuchiCat();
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
            case 12:
                stageGO["SeagullObject"].SetActive(true);
                break;
        }
    }

    public void ChangeImagesByFlag()
    {
        // Once tapped here the seagull has flown off toward the park.
        if (StageFlag.GetStageData("r4_OnClickSeagull") == true)
        {
            stageGO["SeagullObject"].SetActive(false);
        }
    }

    #region StageEvent

    private void OnClickArrow(int _roomNumber)
    {
        UserData.nowRoomNumber = _roomNumber;
        gameManager.ChangeRoom(UserData.nowRoomNumber);
    }

    private void OnClickBuchiCat()
    {
        // Bread (items 5 to 8) is only shown to this cat, so it stays in the bag.
        if (UserData.selectedItem >= 5 && UserData.selectedItem <= 8)
        {
            gameManager.ShowTapText("BuchiCat_BreadUse");
            return;
        }
        switch (UserData.selectStage)
        {
            case 6:
            case 12:
            case 13:
            case 14:
            case 15:
                gameManager.ShowTapText("BuchiCat_ST" + UserData.selectStage);
                break;
            default:
                gameManager.ShowTapText("BuchiCat_common");
                break;
        }
    }

    private void OnClickSeagull()
    {
        StageFlag.SetStageData("r4_OnClickSeagull", true);
        stageGO["ExclamationMark"].SetActive(true);
        StartAnimation();
    }

    void StartAnimation()
    {
        seagullAnimation.SetTrigger("Move");
    }

    #endregion
}
