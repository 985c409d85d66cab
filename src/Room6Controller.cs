using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controls room 6, and room 7 through Room7Controller. On stage 12 the seagull that fled from
/// room 4 hides here until it is tapped; the flag is named after the current room.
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

        ClickEvent.SetOnClickEvent(stageGO["Seagull"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickSeagull();
        }, false);

        ChangeImagesByFlag();

        yield return null;
    }

    public void ChangeImagesByFlag()
    {
        // The seagull shows once it was tapped in room 4 and leaves once it has been tapped here.
        if (StageFlag.GetStageData("r4_OnClickSeagull") == true)
        {
            stageGO["SeagullObject"].SetActive(true);
        }
        if (StageFlag.GetStageData("r" + UserData.nowRoomNumber + "_OnClickSeagull") == true)
        {
            stageGO["SeagullObject"].SetActive(false);
        }
    }

    #region StageEvent

    private void OnClickSeagull()
    {
        StageFlag.SetStageData("r" + UserData.nowRoomNumber + "_OnClickSeagull", true);
        stageGO["ExclamationMark"].SetActive(true);
        StartAnimation();
    }

    void StartAnimation()
    {
        seagullAnimation.SetTrigger("Move");
    }

    #endregion
}
