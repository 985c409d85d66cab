/*
 * Controls the Room9 scene with its toilet, faucet, octopus, fishing rod and seagull. Activation
 * fills two static dictionaries from CommonObject and ProprietaryObject and wires the taps. It
 * clears the door, lid and water flags so they start closed each visit, then SetStageObject and
 * ChangeImagesByFlag show the objects for the stage and the flags. Toggle handlers flip a flag and
 * redraw through ChangeImagesByFlag. Item handlers check the selected item, update GameManager and
 * StageFlag, and some fire Animator triggers delayed with Invoke.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.moogle.gameworks;

public class Room9Controller : LayoutController
{
    GameManager gameManager;
    static Dictionary<string, GameObject> commonGO = new Dictionary<string, GameObject>();
    static Dictionary<string, GameObject> stageGO = new Dictionary<string, GameObject>();
    Animator bossCatAnimation;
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
        bossCatAnimation = stageGO["BossToiletAnim"].GetComponent<Animator>();
        // Both Animators are cached for the delayed triggers in ShowBossCatFukidashi,
        // BossToiletAnimation and StartAnimation.
        seagullAnimation = stageGO["SeagullObject"].GetComponent<Animator>();

        gameManager.SetArrow("LR");

        ClickEvent.SetOnClickEvent(commonGO["ArrowDown"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickArrowDown();
        }, false);
        // On stage 7 the closed door only ever leads to the half-open sequence; on other stages it
        // toggles the door fully open.
        ClickEvent.SetOnClickEvent(commonGO["PublicToiletDoorClose"], () =>
        {
            if (gameManager.isAnimation) return;
            if (UserData.selectStage == 7)
            {
                OnClickToiletDoorHalfOpen();
            }
            else
            {
                OnClickToiletDoor();
            }
        }, false);
        ClickEvent.SetOnClickEvent(commonGO["PublicToiletDoorOpen"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickToiletDoor();
        }, false);
        ClickEvent.SetOnClickEvent(commonGO["ToiletLidClose"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickToiletLid();
        }, false);
        ClickEvent.SetOnClickEvent(commonGO["ToiletLidOpen"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickToiletLid();
        }, false);
        ClickEvent.SetOnClickEvent(commonGO["Faucet"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickFaucet();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Octopus"], () =>
        {
            ItemGetOctopus();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Body"], () =>
        {
            if (gameManager.isAnimation) return;
            // Once the toilet paper has been used, taps on Body do nothing.
            if (StageFlag.GetStageData("itemUse16") == true) return;
            ItemUseToiletPaper();
        }, false);
        ClickEvent.SetOnClickEvent(commonGO["DrainOutlet"], () =>
        {
            if (gameManager.isAnimation) return;
            // The drain close-up opens only on stage 9.
            if (UserData.selectStage != 9) return;
            gameManager.ShowDetail("Drain");
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["FishingRod"], () =>
        {
            ItemGetFishingRod();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Seagull"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickSeagull();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["BlackCat1"], () =>
        {
            gameManager.ShowTapText("BlackCat");
        }, false);

        // These four flags are reset on every activation, so unlike the item flags they last for
        // only one visit.
        if (StageFlag.GetStageData("r9_ToiletDoorHalfOpen")) StageFlag.SetStageData("r9_ToiletDoorHalfOpen", false);
        StageFlag.SetStageData("r9_ToiletDoorOpen", false);
        StageFlag.SetStageData("r9_LidOpen", false);
        StageFlag.SetStageData("r9_ToPutOutWater", false);

        SetStageObject(UserData.selectStage);
        ChangeImagesByFlag();

        yield return null;
    }

    /// <summary>
    /// Stages without a case turn nothing on here; stage 13 adds the bird and the name plate.
    /// </summary>
    void SetStageObject(int _stageNumber)
    {
        switch (_stageNumber)
        {
            case 7:
                stageGO["BossToiletAnim"].SetActive(true);
                break;
            case 9:
                stageGO["Poster"].SetActive(true);
                break;
            case 11:
                stageGO["FishingRod"].SetActive(true);
                break;
            case 13:
                stageGO["BirdObject"].SetActive(true);
                stageGO["NamePlate"].SetActive(true);
                break;
            case 15:
                stageGO["BlackCatObject"].SetActive(true);
                break;
        }
    }

    public void ChangeImagesByFlag()
    {
        // The fully open flag takes priority: the half-open flag is read only while the door is
        // not fully open, and the half-open state also reveals BossCatObject.
        if (StageFlag.GetStageData("r9_ToiletDoorOpen") == false)
        {
            commonGO["PublicToiletDoorClose"].SetActive(true);
            commonGO["PublicToiletDoorOpen"].SetActive(false);
            // On stage 13 the name plate shows with the closed door and hides when the door opens.
            if (UserData.selectStage == 13)
            {
                stageGO["NamePlate"].SetActive(true);
            }

            if (StageFlag.GetStageData("r9_ToiletDoorHalfOpen") == false)
            {
                commonGO["PublicToiletDoorClose"].SetActive(true);
                commonGO["PublicToiletDoorHalfOpen"].SetActive(false);
            }
            else
            {
                commonGO["PublicToiletDoorClose"].SetActive(false);
                commonGO["PublicToiletDoorHalfOpen"].SetActive(true);
                stageGO["BossCatObject"].SetActive(true);
            }
        }
        else
        {
            commonGO["PublicToiletDoorClose"].SetActive(false);
            commonGO["PublicToiletDoorOpen"].SetActive(true);
            if (UserData.selectStage == 13)
            {
                stageGO["NamePlate"].SetActive(false);
            }
        }

        if (StageFlag.GetStageData("r9_LidOpen") == false)
        {
            commonGO["ToiletLidClose"].SetActive(true);
            commonGO["ToiletLidOpen"].SetActive(false);
        }
        else
        {
            commonGO["ToiletLidClose"].SetActive(false);
            commonGO["ToiletLidOpen"].SetActive(true);
        }

        if (StageFlag.GetStageData("r9_ToPutOutWater") == false)
        {
            commonGO["Water"].SetActive(false);
        }
        else
        {
            commonGO["Water"].SetActive(true);
        }

        // The octopus appears once r6_ClerkTap is set, and the later itemGet3 check hides it again
        // after pickup. The seagull below works the same way with r4_OnClickSeagull and
        // r9_OnClickSeagull.
        if (StageFlag.GetStageData("r6_ClerkTap") == true)
        {
            stageGO["Octopus"].SetActive(true);
        }
        if (StageFlag.GetStageData("itemGet3") == true)
        {
            stageGO["Octopus"].SetActive(false);
        }
        if (StageFlag.GetStageData("itemGet24") == true)
        {
            stageGO["FishingRod"].SetActive(false);
        }
        if (StageFlag.GetStageData("r4_OnClickSeagull") == true)
        {
            stageGO["SeagullObject"].SetActive(true);
        }
        if (StageFlag.GetStageData("r9_OnClickSeagull") == true)
        {
            stageGO["SeagullObject"].SetActive(false);
        }
    }

    #region StageEvent

    private void OnClickArrowDown()
    {
        if (gameManager.isAnimation) return;
        UserData.nowRoomNumber = 4;
        gameManager.ChangeRoom(UserData.nowRoomNumber);
    }

    /// <summary>
    /// Each tap flips r9_ToiletDoorOpen: from closed, one tap opens the door and a second tap
    /// closes it again.
    /// </summary>
    private void OnClickToiletDoor()
    {
        if (StageFlag.GetStageData("r9_ToiletDoorOpen") == false)
        {
            StageFlag.SetStageData("r9_ToiletDoorOpen", true);
        }
        else
        {
            StageFlag.SetStageData("r9_ToiletDoorOpen", false);
        }
        ChangeImagesByFlag();
    }

    /// <summary>
    /// Flips r9_LidOpen; the redraw then swaps ToiletLidClose and ToiletLidOpen to match.
    /// </summary>
    private void OnClickToiletLid()
    {
        if (StageFlag.GetStageData("r9_LidOpen") == false)
        {
            StageFlag.SetStageData("r9_LidOpen", true);
        }
        else
        {
            StageFlag.SetStageData("r9_LidOpen", false);
        }
        ChangeImagesByFlag();
    }

    private void OnClickFaucet()
    {
        // On stage 9 the faucet only shows text and leaves the water flag as it is; on other
        // stages each tap toggles the water.
        if (UserData.selectStage == 9)
        {
            gameManager.ShowTapText("Faucet");
            return;
        }
        else
        {
            if (StageFlag.GetStageData("r9_ToPutOutWater") == false)
            {
                StageFlag.SetStageData("r9_ToPutOutWater", true);
            }
            else
            {
                StageFlag.SetStageData("r9_ToPutOutWater", false);
            }
        }
        ChangeImagesByFlag();
    }

    private void ItemGetOctopus()
    {
        // With ItemMax set, the octopus stays and itemGet3 is not set.
        if (StageFlag.GetStageData("ItemMax"))
        {
            gameManager.IsItemMax();
            return;
        }
        gameManager.GetItem(3);
        StageFlag.SetStageData("itemGet3", true);
        gameManager.ShowTapText("OctopusGet");
        ChangeImagesByFlag();
    }

    /// <summary>
    /// The knock plays at once. The redraw that shows the half-open door and BossCatObject follows
    /// after 1 second, and the Before trigger on BossToiletAnim after 1.2 seconds; both are invoked
    /// by name.
    /// </summary>
    void OnClickToiletDoorHalfOpen()
    {
        StageFlag.SetStageData("r9_ToiletDoorHalfOpen", true);
        Sound.PlaySE("doorknock");
        Invoke("ChangeImagesByFlag", 1f);
        Invoke("ShowBossCatFukidashi", 1.2f);
    }

    void ShowBossCatFukidashi()
    {
        bossCatAnimation.SetTrigger("Before");
    }

    private void ItemUseToiletPaper()
    {
        // Any item other than 16 only shows the boss cat line. Item 16 is consumed, sets
        // isAnimation so guarded taps are ignored, and starts the After trigger 1.5 seconds later.
        if (UserData.selectedItem != 16)
        {
            gameManager.ShowTapText("BossCat_R9");
            return;
        }
        gameManager.UseItem(true);
        gameManager.isAnimation = true;
        StageFlag.SetStageData("itemUse16", true);
        gameManager.ShowTapText("ToiletPaperUse");
        ChangeImagesByFlag();
        Invoke("BossToiletAnimation", 1.5f);
    }

    void BossToiletAnimation()
    {
        bossCatAnimation.SetTrigger("After");
    }

    /// <summary>
    /// Follows the octopus pattern: ItemMax blocks the pickup; otherwise item 24 is added,
    /// itemGet24 is set and the redraw hides the rod.
    /// </summary>
    private void ItemGetFishingRod()
    {
        if (StageFlag.GetStageData("ItemMax"))
        {
            gameManager.IsItemMax();
            return;
        }
        gameManager.GetItem(24);
        StageFlag.SetStageData("itemGet24", true);
        gameManager.ShowTapText("FishingRodGet");
        ChangeImagesByFlag();
    }

    private void OnClickSeagull()
    {
        // The flag is set but the scene is not redrawn, so the seagull stays visible for its Move
        // animation and is hidden at the next ChangeImagesByFlag call.
        StageFlag.SetStageData("r9_OnClickSeagull", true);
        stageGO["ExclamationMark"].SetActive(true);
        StartAnimation();
    }

    void StartAnimation()
    {
        seagullAnimation.SetTrigger("Move");
    }

    #endregion

}
