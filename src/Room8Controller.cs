/*
 * Controls the Room8 scene across several stages. Activation collects the CommonObject and
 * ProprietaryObject children into two static dictionaries and wires tap handlers. SetStageObject
 * then turns on the objects for UserData.selectStage, and ChangeImagesByFlag applies the StageFlag
 * state. Each handler checks the selected item or the stage, updates GameManager and StageFlag,
 * then calls ChangeImagesByFlag so the scene matches the flags. Several handlers return early
 * while gameManager.isAnimation is set, and the shellfish, milk and komainu paths fire Animator
 * triggers, some of them delayed through Invoke. On stage 4, taps on Taima1 and the two black cats
 * do something different than on other stages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using com.moogle.gameworks;

public class Room8Controller : LayoutController
{
    private GameManager gameManager;
    static Dictionary<string, GameObject> commonGO = new Dictionary<string, GameObject>();
    static Dictionary<string, GameObject> stageGO = new Dictionary<string, GameObject>();
    Animator godCatAnimation;
    Animator waruCatAnimation;

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = false;

        ObjectController.GetAllGameObject(GameObject.Find("CommonObject"));
        // ObjectGO is read right after each GetAllGameObject call, so each dictionary holds what
        // that call collected from its own root.
        commonGO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();

        ObjectController.GetAllGameObject(GameObject.Find("ProprietaryObject"));
        stageGO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();

        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        // The Animators are cached here because StartAnimation, ItemGetButter and WaruCatAnimation
        // use them later, sometimes through Invoke.
        godCatAnimation = stageGO["GodCatObject"].GetComponent<Animator>();
        waruCatAnimation = stageGO["WaruCatAnim"].GetComponent<Animator>();
        // Reset on every activation, so the eight komainu taps that OnClickKomainu counts must all
        // happen within one visit.
        StageFlag.clickKomainuCount = 0;

        gameManager.SetArrow("LR");

        // On stage 4, Taima1 gives item 10 and the two black cats accept items; on every other
        // stage the same taps only show black cat text.
        ClickEvent.SetOnClickEvent(stageGO["Taima1"], () =>
        {
            if (UserData.selectStage == 4)
            {
                ItemGetTaima();
            }
            else
            {
                OnClickBlackCatText();
            }
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["BlackCat1"], () =>
        {
            if (UserData.selectStage == 4)
            {
                ItemUseTaima();
            }
            else
            {
                OnClickBlackCatText();
            }
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["BlackCat2"], () =>
        {
            if (UserData.selectStage == 4)
            {
                ItemUseBread();
            }
            else
            {
                OnClickBlackCatText();
            }
        }, false);
        // TreeHoleCollider is activated only on stage 7, and ItemUseHoney also ignores every other
        // stage.
        ClickEvent.SetOnClickEvent(stageGO["TreeHoleCollider"], () =>
        {
            ItemUseHoney();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Honey"], () =>
        {
            gameManager.ShowDetail("TreeHole");
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Binoculars"], () =>
        {
            ItemGetBinoculars();
        }, false);
        ClickEvent.SetOnClickEvent(commonGO["TempleDoorClose"], () =>
        {
            if (gameManager.isAnimation) return;
            ItemUseShellfish();
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["GodCat"], () =>
        {
            if (gameManager.isAnimation) return;
            if (StageFlag.GetStageData("itemGet33") == false)
            {
                ItemUseMilk();
            }
            else
            {
                gameManager.ShowTapText("ButterGetAfter");
            }
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["TempleKey"], () =>
        {
            if (gameManager.isAnimation) return;
            gameManager.ShowDetail("Temple");
        }, false);
        ClickEvent.SetOnClickEvent(stageGO["Spray"], () =>
        {
            if (gameManager.isAnimation) return;
            ItemGetSpray();
        }, false);
        ClickEvent.SetOnClickEvent(commonGO["Komainu"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickKomainu();
        }, true);
        ClickEvent.SetOnClickEvent(stageGO["Spices"], () =>
        {
            if (gameManager.isAnimation) return;
            OnClickSpices();
        }, false);

        // SetStageObject runs before ChangeImagesByFlag so that flag-driven hides, such as Taima1
        // after itemGet10, override the per-stage activations.
        SetStageObject(UserData.selectStage);
        ChangeImagesByFlag();

        yield return null;
    }

    /// <summary>
    /// Stages without a case, for example 1 to 3 and 6, turn nothing on here. Stage 13 shows the
    /// god cat only once ShowGodCat is set, and sends it the Wait trigger.
    /// </summary>
    void SetStageObject(int _stageNumber)
    {
        switch (_stageNumber)
        {
            case 4:
                stageGO["BlackCat1"].SetActive(true);
                stageGO["Taima1"].SetActive(true);
                break;
            case 5:
                stageGO["BlackCatObject"].SetActive(true);
                break;
            case 7:
                stageGO["TreeHoleCollider"].SetActive(true);
                stageGO["BlackCatObject"].SetActive(true);
                break;
            case 8:
                stageGO["BlackCatObject"].SetActive(true);
                break;
            case 9:
                stageGO["BlackCat1"].SetActive(true);
                break;
            case 10:
                stageGO["BlackCatObject"].SetActive(true);
                stageGO["Binoculars"].SetActive(true);
                break;
            case 11:
                stageGO["BlackCat1"].SetActive(true);
                break;
            case 12:
                stageGO["BlackCatObject"].SetActive(true);
                break;
            case 13:
                if (StageFlag.GetStageData("ShowGodCat"))
                {
                    stageGO["GodCatObject"].SetActive(true);
                    godCatAnimation.SetTrigger("Wait");
                }
                break;
            case 14:
                stageGO["TempleKey"].SetActive(true);
                stageGO["BlackCatObject"].SetActive(true);
                break;
            case 15:
                stageGO["Hole"].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Applies the flags in order, and a later block can undo an earlier one: R8TempleQuestClear
    /// turns Spray on, then itemGet35 turns it off. It only switches specific objects on or off and
    /// never resets the others, so the result also depends on what was already active.
    /// </summary>
    public void ChangeImagesByFlag()
    {
        if (StageFlag.GetStageData("itemGet10") == true)
        {
            stageGO["Taima1"].SetActive(false);
        }
        if (StageFlag.GetStageData("itemUse11") == true)
        {
            stageGO["Taima2"].SetActive(true);
            stageGO["BlackCat1"].SetActive(false);
            stageGO["BlackCatObject"].SetActive(true);
        }
        if (StageFlag.GetStageData("r8_BreadUse") == true)
        {
            stageGO["Shine"].SetActive(true);
        }
        // Honey replaces the tree hole only on stage 7, even when itemUse15 is set on another
        // stage.
        if (UserData.selectStage == 7)
        {
            if (StageFlag.GetStageData("itemUse15") == true)
            {
                stageGO["TreeHoleCollider"].SetActive(false);
                stageGO["Honey"].SetActive(true);
            }
        }
        if (StageFlag.GetStageData("itemGet22") == true)
        {
            stageGO["Binoculars"].SetActive(false);
        }
        if (StageFlag.GetStageData("itemUse32") == true)
        {
            commonGO["TempleDoorClose"].SetActive(false);
            commonGO["TempleDoorOpen"].SetActive(true);
            stageGO["GodCatObject"].SetActive(true);
        }
        if (StageFlag.GetStageData("R8TempleQuestClear") == true)
        {
            stageGO["TempleKey"].SetActive(false);
            commonGO["TempleDoorClose"].SetActive(false);
            commonGO["TempleDoorOpen"].SetActive(true);
            stageGO["Spray"].SetActive(true);
        }
        if (StageFlag.GetStageData("itemGet35") == true)
        {
            stageGO["Spray"].SetActive(false);
        }
        if (StageFlag.GetStageData("r8_KomainuOK") == true)
        {
            stageGO["WaruCatAnim"].SetActive(true);
            // Sets the same y of 70 that KomainuMoveAnimation tweens to, with x at 0 and the
            // current z, so a later visit shows the moved statue at once.
            commonGO["Komainu"].transform.localPosition = new Vector3(0f, 70f, commonGO["Komainu"].transform.localPosition.z);
        }
        if (StageFlag.GetStageData("r8_SpicesGet") == true)
        {
            stageGO["Spices"].SetActive(false);
        }
    }

    #region StageEvent

    /// <summary>
    /// Stages 7, 9, 11 and 14 have their own line; every other stage shows BlackCat_Common.
    /// </summary>
    private void OnClickBlackCatText()
    {
        switch (UserData.selectStage)
        {
            case 7:
                gameManager.ShowTapText("BlackCat_ST7");
                break;
            case 9:
                gameManager.ShowTapText("BlackCat_ST9");
                break;
            case 11:
                gameManager.ShowTapText("BlackCat_ST11Before");
                break;
            case 14:
                gameManager.ShowTapText("BlackCat_ST14");
                break;
            default:
                gameManager.ShowTapText("BlackCat_Common");
                break;
        }
    }

    private void ItemGetTaima()
    {
        // With the ItemMax flag set, no item is added and itemGet10 stays unset, so Taima1 remains
        // in the scene.
        if (StageFlag.GetStageData("ItemMax"))
        {
            gameManager.IsItemMax();
            return;
        }
        gameManager.GetItem(10);
        StageFlag.SetStageData("itemGet10", true);
        gameManager.ShowTapText("TaimaGet");
        ChangeImagesByFlag();
    }

    private void ItemUseTaima()
    {
        // Items 5 to 8 get a hint and are not consumed. Only item 11 is used; it sets itemUse11
        // and, through ChangeImagesByFlag, swaps BlackCat1 for BlackCatObject.
        if (UserData.selectedItem == 5 || UserData.selectedItem == 6 || UserData.selectedItem == 7 || UserData.selectedItem == 8)
        {
            gameManager.ShowTapText("TaimaUseBeforeUseBread");
            return;
        }
        if (UserData.selectedItem == 11)
        {
            gameManager.UseItem(true);
            StageFlag.SetStageData("itemUse11", true);
            gameManager.ShowTapText("TaimaUse");
            ChangeImagesByFlag();
        }
        else
        {
            gameManager.ShowTapText("TaimaUseBefore");
        }
    }

    private void ItemUseBread()
    {
        // After bread has been used, the first tap here sets UseBreadAfter and shows its own
        // message; later taps show the common line.
        if (StageFlag.GetStageData("r8_BreadUse"))
        {
            if (StageFlag.GetStageData("UseBreadAfter") == false)
            {
                StageFlag.SetStageData("UseBreadAfter", true);
                gameManager.ShowTapText("UseBreadAfter");
                ChangeImagesByFlag();
            }
            else
            {
                gameManager.ShowTapText("BlackCat_Common");
            }
            return;
        }
        // Any of items 5 to 8 counts as bread. This branch does not redraw, so Shine appears at
        // the next ChangeImagesByFlag call, such as the UseBreadAfter tap above.
        if (UserData.selectedItem == 5 || UserData.selectedItem == 6 || UserData.selectedItem == 7 || UserData.selectedItem == 8)
        {
            gameManager.UseItem(true);
            StageFlag.SetStageData("r8_BreadUse", true);
            gameManager.ShowTapText("TaimaUseAfterUseBread");
        }
        else
        {
            gameManager.ShowTapText("TaimaUseAfter");
        }
    }

    private void ItemUseHoney()
    {
        if (UserData.selectStage != 7)
        {
            return;
        }
        // Any other selected item is ignored without a message.
        if (UserData.selectedItem == 15)
        {
            gameManager.UseItem(true);
            StageFlag.SetStageData("itemUse15", true);
            gameManager.ShowTapText("HoneyUse_R8");
            ChangeImagesByFlag();
        }
    }

    private void ItemGetBinoculars()
    {
        if (StageFlag.GetStageData("ItemMax"))
        {
            gameManager.IsItemMax();
            return;
        }
        gameManager.GetItem(22);
        StageFlag.SetStageData("itemGet22", true);
        gameManager.ShowTapText("BinocularsGet");
        ChangeImagesByFlag();
    }

    private void ItemUseShellfish()
    {
        if (UserData.selectedItem != 32)
        {
            return;
        }
        // isAnimation is set first so that the guarded taps are ignored while the god cat appears.
        gameManager.isAnimation = true;
        gameManager.UseItem(true);
        StageFlag.SetStageData("itemUse32", true);
        Sound.PlaySE("Horagai");
        ChangeImagesByFlag();
        // ChangeImagesByFlag has just opened the door and activated GodCatObject, so the Show
        // trigger, called by name two seconds later, reaches an active Animator.
        Invoke("StartAnimation", 2f);
    }

    private void StartAnimation()
    {
        godCatAnimation.SetTrigger("Show");
    }

    private void ItemUseMilk()
    {
        if (UserData.selectedItem != 30)
        {
            gameManager.ShowTapText("MilkUseBefore");
            return;
        }
        gameManager.UseItem(true);
        StageFlag.SetStageData("itemUse30", true);
        gameManager.ShowTapText("MilkUse");
        // Item 30 is consumed and itemUse30 is set before ItemGetButter runs its ItemMax check.
        ItemGetButter();
    }

    private void ItemGetButter()
    {
        if (StageFlag.GetStageData("ItemMax"))
        {
            gameManager.IsItemMax();
            return;
        }
        // Neither GetItem nor itemGet33 is touched here; this path only fires the Shake trigger.
        godCatAnimation.SetTrigger("Shake");
    }

    private void ItemGetSpray()
    {
        if (StageFlag.GetStageData("ItemMax"))
        {
            gameManager.IsItemMax();
            return;
        }
        gameManager.GetItem(35);
        StageFlag.SetStageData("itemGet35", true);
        gameManager.ShowTapText("SprayGet_R8");
        ChangeImagesByFlag();
    }

    private void OnClickKomainu()
    {
        if (UserData.selectStage != 15)
        {
            return;
        }
        // Taps count only on stage 15 and only after itemGet37 is set; earlier taps are not
        // counted.
        if (StageFlag.GetStageData("itemGet37") == false)
        {
            return;
        }
        StageFlag.clickKomainuCount++;
        // The equality test makes the move fire once per visit: the eighth tap triggers it, and
        // taps 9, 10 and later do nothing more.
        if (StageFlag.clickKomainuCount == 8)
        {
            StageFlag.SetStageData("r8_KomainuOK", true);
            KomainuMoveAnimation();
        }
    }

    private void KomainuMoveAnimation()
    {
        Transform komainu = commonGO["Komainu"].transform;
        komainu.DOLocalMove(new Vector3(komainu.localPosition.x, 70f, komainu.localPosition.z), 1f);
        Sound.PlaySE("classroom-door");
        // WaruCatAnimation runs by name 1.5 seconds later, half a second after the 1-second move
        // ends.
        Invoke("WaruCatAnimation", 1.5f);
    }

    private void WaruCatAnimation()
    {
        // The redraw activates WaruCatAnim before its Move trigger is set, so the trigger reaches
        // an active Animator.
        ChangeImagesByFlag();
        waruCatAnimation.SetTrigger("Move");
    }

    private void OnClickSpices()
    {
        StageFlag.SetStageData("r8_SpicesGet", true);
        ChangeImagesByFlag();
        // StageClear runs only after the redraw has hidden Spices.
        gameManager.StageClear();
    }
    #endregion
}
