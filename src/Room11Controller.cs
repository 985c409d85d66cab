/*
 * Controls room 11. On activation it gathers the shared and room-specific objects into name-keyed
 * dictionaries, wires tap handlers, shows the objects for the selected stage, and then applies
 * saved flags through ChangeImagesByFlag. Item handlers check selectedItem against an id, call
 * UseItem, set an itemUse flag, and show text; then they give a follow-up item, refresh visuals or
 * start a delayed animation. The dig count in StageFlag.useScoopCount_Beach controls the three
 * hole objects and, once it reaches 3, opens the BottleMemo detail. The umbrella, seagull and
 * shell taps each end the stage through StageClear.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 【部屋11】部屋の制御
/// </summary>
public class Room11Controller : LayoutController
{
	static private Dictionary<string, GameObject> commonGO = new Dictionary<string, GameObject>();//共通オブジェクト格納用
	static private Dictionary<string, GameObject> stageGO = new Dictionary<string, GameObject>();//固有オブジェクト格納用
	GameManager gameManager;
	public override IEnumerator OnActiveLayout()
	{
		UserData.isDetail = false;
		// The reference to ObjectController.ObjectGO is stored right after each GetAllGameObject
		// call, before the next root is read, so the two dictionaries hold different roots'
		// children.
		ObjectController.GetAllGameObject(GameObject.Find("CommonObject"));
		commonGO = ObjectController.ObjectGO;
		ObjectController.HideDictionary();
		ObjectController.GetAllGameObject(GameObject.Find("ProprietaryObject"));
		stageGO = ObjectController.ObjectGO;
		ObjectController.HideDictionary();
		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		gameManager.SetArrow("LR");
		ClickEvent.SetOnClickEvent(stageGO["Umbrella"], () =>
		{
			OnClickUmbrella();
		}, false);
		ClickEvent.SetOnClickEvent(stageGO["SeaCollider"], () =>
		{
			ItemUseTank();
		}, false);
		ClickEvent.SetOnClickEvent(stageGO["Scoop"], () =>
		{
			ItemGetScoop();
		}, false);
		// Hole taps dig until the count reaches 3; from then on the same tap opens the BottleMemo
		// detail instead.
		ClickEvent.SetOnClickEvent(stageGO["HoleCollider"], () =>
		{
			if (StageFlag.useScoopCount_Beach == 3)
			{
				gameManager.ShowDetail("BottleMemo");
			}
			else
			{
				ItemUseScoop();
			}
		}, true);
		// On stage 11, BootsCat1 accepts the boots item; on any other stage it only shows stage
		// text.
		ClickEvent.SetOnClickEvent(stageGO["BootsCat1"], () =>
		{
			if (UserData.selectStage == 11)
			{
				ItemUseBoots();
			}
			else
			{
				OnClickBootsCatText();
			}
		}, false);
		// BootsCat2 never takes an item: on stage 11 it shows the common line, and otherwise the
		// stage text.
		ClickEvent.SetOnClickEvent(stageGO["BootsCat2"], () =>
		{
			if (UserData.selectStage == 11)
			{
				gameManager.ShowTapText("BootsCat_Common");
			}
			else
			{
				OnClickBootsCatText();
			}
		}, false);
		ClickEvent.SetOnClickEvent(stageGO["Seagull"], () =>
		{
			OnClickSeagull();
		}, false);
		ClickEvent.SetOnClickEvent(stageGO["Shellfish"], () =>
		{
			ItemGetShellfish();
		}, false);
		ClickEvent.SetOnClickEvent(stageGO["WaruCatObject"], () =>
		{
			ItemUseSpray();
		}, false);
		// The turtle body takes the medicine first. Once TurtleAnimation sets r11_MoveShell, the
		// same tap collects the shell.
		ClickEvent.SetOnClickEvent(stageGO["TurtleBody1"], () =>
		{
			if (!StageFlag.GetStageData("r11_MoveShell"))
			{
				ItemUseMedicine();
			}
			else
			{
				OnClickShell();
			}
		}, false);
		SetStageObject(UserData.selectStage);
		ChangeImagesByFlag();
		yield return null;
	}
	/// <summary>
	/// フィールドで使用する固有物の展開
	/// </summary>
	private void SetStageObject(int _stageNumber)
	{
		// Each case lists the objects for one stage. For example, stage 10 shows the bucket, scoop
		// and hole collider used for digging, and unlisted stages show nothing extra here.
		switch (_stageNumber)
		{
			case 6:
				stageGO["Umbrella"].SetActive(true);
				break;
			case 9:
				stageGO["SeaCollider"].SetActive(true);
				stageGO["BootsCatObject"].SetActive(true);
				stageGO["BootsCat2"].SetActive(true);
				stageGO["Boots"].SetActive(true);
				break;
			case 10:
				stageGO["Bucket"].SetActive(true);
				stageGO["Scoop"].SetActive(true);
				stageGO["HoleCollider"].SetActive(true);
				break;
			case 11:
				stageGO["BootsCatObject"].SetActive(true);
				stageGO["BootsCat1"].SetActive(true);
				break;
			case 13:
				stageGO["BootsCatObject"].SetActive(true);
				stageGO["BootsCat2"].SetActive(true);
				stageGO["Boots"].SetActive(true);
				stageGO["Shellfish"].SetActive(true);
				break;
			case 14:
				stageGO["TurtleObject"].SetActive(true);
				stageGO["WaruCatObject"].SetActive(true);
				break;
			case 15:
				stageGO["BootsCatObject"].SetActive(true);
				stageGO["BootsCat1"].SetActive(true);
				stageGO["Boots"].SetActive(true);
				break;
			default:
			break;
		}
	}
	/// <summary>
	/// フラグが立っているかで切り替える画像の管理
	/// </summary>
	private void ChangeImagesByFlag()
	{
		if (StageFlag.GetStageData("r11_UmbrellaGet"))
		{
			stageGO["Umbrella"].SetActive(false);
		}
		if (StageFlag.GetStageData("itemGet21"))
		{
			stageGO["Scoop"].SetActive(false);
		}
		// This flag shows the boots cat, BootsCat2 and the boots on any stage, in addition to what
		// SetStageObject turned on.
		if (StageFlag.GetStageData("r12_KuroCatTalkOK"))
		{
			stageGO["BootsCatObject"].SetActive(true);
			stageGO["BootsCat2"].SetActive(true);
			stageGO["Boots"].SetActive(true);
		}
		// The hole objects are updated only on stage 10. A count of 2 shows only Hole2, and 0 or
		// any value other than 1 to 3 hides all three.
		if (UserData.selectStage == 10)
		{
			switch (StageFlag.useScoopCount_Beach)
			{
				case 1:
					stageGO["Hole1"].SetActive(true);
					stageGO["Hole2"].SetActive(false);
					stageGO["Hole3"].SetActive(false);
					break;

				case 2:
					stageGO["Hole1"].SetActive(false);
					stageGO["Hole2"].SetActive(true);
					stageGO["Hole3"].SetActive(false);
					break;
				case 3:
					stageGO["Hole1"].SetActive(false);
					stageGO["Hole2"].SetActive(false);
					stageGO["Hole3"].SetActive(true);
					break;

				default:
					stageGO["Hole1"].SetActive(false);
					stageGO["Hole2"].SetActive(false);
					stageGO["Hole3"].SetActive(false);
					break;
			}
		}
		// After the boots are used, BootsCat1 is swapped for BootsCat2, so later taps reach the
		// BootsCat2 handler.
		if (StageFlag.GetStageData("itemUse26"))
		{
			stageGO["BootsCat1"].SetActive(false);
			stageGO["BootsCat2"].SetActive(true);
			stageGO["Boots"].SetActive(true);
		}
		// SearchSeagull appears only when all four of these seagull flags are set.
		if (StageFlag.GetStageData("r4_OnClickSeagull") && StageFlag.GetStageData("r6_OnClickSeagull") && StageFlag.GetStageData("r7_OnClickSeagull") && StageFlag.GetStageData("r9_OnClickSeagull"))
		{
			stageGO["SearchSeagull"].SetActive(true);
		}
		if (StageFlag.GetStageData("itemGet32"))
		{
			stageGO["Shellfish"].SetActive(false);
		}
		// This places WaruCatObject at the x and y where WaruCatMoveAnimation's tween ends,
		// keeping its current z, so the cat stays moved after the room is reactivated.
		if (StageFlag.GetStageData("itemUse35"))
		{
			stageGO["WaruCatObject"].transform.localPosition = new Vector3(600.0f, -420.0f, stageGO["WaruCatObject"].transform.localPosition.z);
		}
		// Once the medicine is used, the turtle's face switches from TurtleFace1 to TurtleFace2.
		if (StageFlag.GetStageData("itemUse36"))
		{
			stageGO["TurtleFace1"].SetActive(false);
			stageGO["TurtleFace2"].SetActive(true);
		}
	}
	/// <summary>
	/// 傘をゲットする
	/// </summary>
	private void OnClickUmbrella()
	{
		// The flag is set and the umbrella hidden before StageClear runs.
		StageFlag.SetStageData("r11_UmbrellaGet", true);
		ChangeImagesByFlag();
		gameManager.StageClear();
	}
	/// <summary>
	/// タンクを海にかざす
	/// </summary>
	private void ItemUseTank()
	{
		// Any other selected item is ignored here, with no message.
		if(UserData.selectedItem != 19)
		{
			return;
		}
		gameManager.UseItem(true);
		StageFlag.SetStageData("itemUse19", true);
		gameManager.ShowTapText("TankUse");
		// Water is requested right after the tank is used. If the inventory is full, IsItemMax
		// runs and no water is given, but itemUse19 is already set.
		ItemGetWater();
	}
	/// <summary>
	/// 水をゲットする
	/// </summary>
	private void ItemGetWater()
	{
		if (StageFlag.GetStageData("ItemMax"))
		{
			gameManager.IsItemMax();
		}
		else
		{
			gameManager.GetItem(20);
			StageFlag.SetStageData("itemGet20", true);
			gameManager.ShowTapText("WaterGet");
		}
	}
	/// <summary>
	/// スコップをゲットする
	/// </summary>
	private void ItemGetScoop()
	{
		if (StageFlag.GetStageData("ItemMax"))
		{
			gameManager.IsItemMax();
		}
		else
		{
			gameManager.GetItem(21);
			StageFlag.SetStageData("itemGet21", true);
			gameManager.ShowTapText("ScoopGet");
			// Hides the scoop object now that itemGet21 is set.
			ChangeImagesByFlag();
		}
	}
	/// <summary>
	/// スコップを使用する
	/// </summary>
	private void ItemUseScoop()
	{
		if (UserData.selectedItem != 21)
		{
			return;
		}
		// This passes false to UseItem, where the other item uses in this file pass true, and the
		// scoop can be used again on later taps.
		gameManager.UseItem(false);
		// The count stops at 3. For example, a tap at 2 plays the dig sound and raises it to 3,
		// after which the hole handler opens the memo instead of calling here.
		if (StageFlag.useScoopCount_Beach < 3)
		{
			Sound.PlaySE("Dig_in", 1);
			StageFlag.useScoopCount_Beach++;
		}
		ChangeImagesByFlag();
	}
	/// <summary>
	/// ブーツを履く
	/// </summary>
	private void ItemUseBoots()
	{
		if (UserData.selectedItem != 26)
		{
			// Without the boots selected, the cat shows its stage text instead.
			OnClickBootsCatText();
			return;
		}
		gameManager.UseItem(true);
		StageFlag.SetStageData("itemUse26", true);
		gameManager.ShowTapText("BootsUse");
		ChangeImagesByFlag();
		// ChangeImagesByFlag runs first so the cat swaps immediately. Two seconds later Invoke
		// calls ItemGetFishingHook by name, so renaming that method stops the reward.
		Invoke("ItemGetFishingHook", 2.0f);
	}
	/// <summary>
	/// 黒猫と会話
	/// </summary>
	private void OnClickBootsCatText()
	{
		// Picks the boots cat's line by stage; stages without a case get BootsCat_Common.
		switch(UserData.selectStage)
		{
			case 10:
				gameManager.ShowTapText("BootsCat_ST10");
				break;
			case 11:
				gameManager.ShowTapText("BootsUseBefore");
				break;
			case 13:
				gameManager.ShowTapText("BootsCat_ST13");
				break;
			case 15:
				gameManager.ShowTapText("BootsCat_ST15");
				break;
			default:
				gameManager.ShowTapText("BootsCat_Common");
				break;
		}
	}
	/// <summary>
	/// 釣り針をゲットする
	/// </summary>
	private void ItemGetFishingHook()
	{
		// With a full inventory IsItemMax runs and itemGet27 stays unset, while itemUse26 remains
		// set.
		if (StageFlag.GetStageData("ItemMax")) {
			gameManager.IsItemMax();
		} else {
			gameManager.GetItem(27);
			StageFlag.SetStageData("itemGet27", true);
			gameManager.ShowTapText("FishingHookGet");
		}
	}
	/// <summary>
	/// カモメと会話
	/// </summary>
	private void OnClickSeagull()
	{
		// Shows the exclamation mark on the seagull before the stage ends.
		stageGO["ExclamationMark"].SetActive(true);
		gameManager.StageClear();
	}
	/// <summary>
	/// 貝をゲットする
	/// </summary>
	private void ItemGetShellfish()
	{
		// The flag and refresh only happen when an item slot is free, so with a full inventory the
		// shellfish stays visible.
		if (StageFlag.GetStageData("ItemMax")) {
			gameManager.IsItemMax();
		} else {
			gameManager.GetItem(32);
			StageFlag.SetStageData("itemGet32", true);
			gameManager.ShowTapText("ShellfichGet");
			ChangeImagesByFlag();
		}
	}
	/// <summary>
	/// 殺虫剤を使用する
	/// </summary>
	private void ItemUseSpray()
	{
		// Without the spray selected, a hint is shown and nothing else changes.
		if (UserData.selectedItem !=35)
		{
			gameManager.ShowTapText("SprayUseBefore_R11");
			return;
		}
		gameManager.UseItem(true);
		StageFlag.SetStageData("itemUse35", true);
		gameManager.ShowTapText("SprayUse_R11");
		WaruCatMoveAnimation();
	}
	/// <summary>
	/// 悪猫が逃げ出すアニメーション
	/// </summary>
	private void WaruCatMoveAnimation()
	{
		// A 180° turn about y mirrors the three cat sprites before they move away.
		stageGO["WaruCat1"].transform.eulerAngles = new Vector3(0.0f,180.0f,0.0f);
		stageGO["WaruCat2"].transform.eulerAngles = new Vector3(0.0f,180.0f,0.0f);
		stageGO["WaruCat3"].transform.eulerAngles = new Vector3(0.0f,180.0f,0.0f);
		Transform waruCatTransform = stageGO["WaruCatObject"].transform;
		// The move waits 1 second and then takes 1 second, ending at (600, -420, 0).
		// ChangeImagesByFlag is invoked at 2 seconds and pins the same x and y through itemUse35.
		waruCatTransform.DOLocalMove(new Vector3(600.0f, -420.0f, 0.0f), 1.0f).SetDelay(1.0f);
		Invoke("ChangeImagesByFlag", 2.0f);
	}
	/// <summary>
	/// 傷薬を使用する
	/// </summary>
	private void ItemUseMedicine()
	{
		if (UserData.selectedItem !=36)
		{
			// The hint depends on whether the spray has already been used on the cat.
			if(!StageFlag.GetStageData("itemUse35"))
			{
				gameManager.ShowTapText("TurtleSprayUseBefore");
			}
			else
			{
				gameManager.ShowTapText("TurtleSprayUseAfter");
			}			
			return;
		}
		gameManager.UseItem(true);
		StageFlag.SetStageData("itemUse36", true);
		gameManager.ShowTapText("MedicineUse");
		// Invoke calls TurtleAnimation by name 1 second after the medicine text appears.
		Invoke("TurtleAnimation", 1.0f);
	}
	/// <summary>
	/// カメが引っ込むアニメーション
	/// </summary>
	private void TurtleAnimation()
	{
		Transform turtleTransform = stageGO["TurtleBody1"].transform;
		// The body tweens to (0, 100) after a 0.5-second delay over 0.5 seconds. r11_MoveShell is
		// set right away rather than when the tween ends, so the next body tap already collects
		// the shell.
		turtleTransform.DOLocalMove(new Vector3(0.0f, 100.0f, turtleTransform.localPosition.z), 0.5f).SetDelay(0.5f);
		StageFlag.SetStageData("r11_MoveShell", true);
		ChangeImagesByFlag();
	}
	/// <summary>
	/// カメの甲羅をゲットする
	/// </summary>
	private void OnClickShell()
	{
		// Hides the turtle body before StageClear ends the stage.
		stageGO["TurtleBody1"].SetActive(false);
		gameManager.StageClear();
	}
}
