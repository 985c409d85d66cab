/*
 * Controls room 10. On activation it gathers the shared and room-specific objects into two
 * name-keyed dictionaries, wires tap handlers for the arrows, gate, cat, boxes and tank, shows the
 * objects for the selected stage, and applies saved flags. ChangeImagesByFlag turns stage flags
 * into object visibility and positions, and most handlers that set a flag call it again. Arrow,
 * cat body and gate taps are ignored while gameManager.isAnimation is true. Opening the gate
 * tweens both halves apart, records r10_GateOpen, and after a delay sets r10_ShowArrow, which
 * reveals the right arrow to room 11.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 【部屋10】部屋の制御
/// </summary>
public class Room10Controller : LayoutController
{
	static private Dictionary<string, GameObject> commonGO = new Dictionary<string, GameObject>();//共通オブジェクト格納用
	static private Dictionary<string, GameObject> stageGO = new Dictionary<string, GameObject>();//固有オブジェクト格納用

	GameManager gameManager;
	Animator bossCatAnimator;

	public override IEnumerator OnActiveLayout()
	{
		UserData.isDetail = false;
		// The reference to ObjectController.ObjectGO is stored right after each GetAllGameObject
		// call, before the next root is read, so commonGO holds CommonObject's children and
		// stageGO holds ProprietaryObject's.
		ObjectController.GetAllGameObject(GameObject.Find("CommonObject"));
		commonGO = ObjectController.ObjectGO;
		ObjectController.HideDictionary();
		ObjectController.GetAllGameObject(GameObject.Find("ProprietaryObject"));
		stageGO = ObjectController.ObjectGO;
		ObjectController.HideDictionary();
		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		// Cached for StartAnimation, which fires the BreadUse trigger on this animator.
		bossCatAnimator = stageGO["BossAnimObject"].GetComponent<Animator>();
		gameManager.SetArrow("N");
		//タップイベント
		ClickEvent.SetOnClickEvent(stageGO["KeyQuest"], () =>
		{
			gameManager.ShowDetail("GateKey");
		}, false);
		// The isAnimation check here, and again inside OnClickArrowRight, keeps the room from
		// changing while an animation runs.
		ClickEvent.SetOnClickEvent(commonGO["ArrowRight"], () =>
		{
			if (gameManager.isAnimation)
			{
				return;
			}
			OnClickArrowRight();
		}, false);
		ClickEvent.SetOnClickEvent(commonGO["ArrowDown"], () =>
		{
			if (gameManager.isAnimation)
			{
				return;
			}
			OnClickArrowDown();
		}, false);
		// Tapping the cat body leads to the bread check in ItemUseBread.
		ClickEvent.SetOnClickEvent(stageGO["Body"], () =>
		{
			if (gameManager.isAnimation)
			{
				return;
			}
			ItemUseBread();
		}, false);
		ClickEvent.SetOnClickEvent(commonGO["GateLeft"], () =>
		{
			if (gameManager.isAnimation)
			{
				return;
			}
			OnClickGate();
		}, false);
		ClickEvent.SetOnClickEvent(commonGO["GateRight"], () =>
		{
			if (gameManager.isAnimation)
			{
				return;
			}
			OnClickGate();
		}, false);
		// WoodBox1 opens the WoodBox detail. Once R10WoodBoxQuestClear is set, ChangeImagesByFlag
		// hides it and shows WoodBox2, whose tap gives item 18.
		ClickEvent.SetOnClickEvent(stageGO["WoodBox1"], () =>
		{
			gameManager.ShowDetail("WoodBox");
		}, false);
		ClickEvent.SetOnClickEvent(stageGO["WoodBox2"], () =>
		{
			ItemGetCloth();
		}, false);
		ClickEvent.SetOnClickEvent(stageGO["DoorClose"], () =>
		{
			gameManager.ShowDetail("Container");
		}, false);
		ClickEvent.SetOnClickEvent(stageGO["PoriTank"], () =>
		{
			ItemGetTank();
		}, false);
		// From stage 7 on, the gate counts as open and the right arrow as shown without the player
		// opening it. For example, selectStage 9 sets both flags before ChangeImagesByFlag runs.
		if (UserData.selectStage >= 7)
		{
			StageFlag.SetStageData("r10_GateOpen", true);
			StageFlag.SetStageData("r10_ShowArrow", true);
		}
		SetStageObject(UserData.selectStage);
		ChangeImagesByFlag();
		yield return null;
	}
	/// <summary>
	/// フィールドで使用する固有物の展開
	/// </summary>
	private void SetStageObject(int _stageNumber)
	{
		// Only stages 6, 8 and 9 show an extra object; any other stage number leaves the
		// room-specific objects unchanged.
		switch (_stageNumber)
		{
			case 6:
				stageGO["KeyQuest"].SetActive(true);
				break;
			case 8:
				stageGO["WoodBoxObject"].SetActive(true);
				break;
			case 9:
				stageGO["ContainerObject"].SetActive(true);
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
		// The boss cat and seagull appear only when r5_BreadUse, r7_BreadUse and r8_BreadUse are
		// all set; r10_BreadUse is not part of this check.
		if (StageFlag.GetStageData("r5_BreadUse") && StageFlag.GetStageData("r7_BreadUse") && StageFlag.GetStageData("r8_BreadUse"))
		{
			stageGO["BossCatObject"].SetActive(true);
			stageGO["Seagull"].SetActive(true);
		}
		if (StageFlag.GetStageData("R10GateKeyQuestClear"))
		{
			commonGO["GateRod"].SetActive(false);
			commonGO["GateKey"].SetActive(false);
			stageGO["KeyQuest"].SetActive(false);
		}
		// This places the gate halves directly at ±300 on x, where OnClickGate's tween ends, so a
		// reactivated room shows the gate already open.
		if (StageFlag.GetStageData("r10_GateOpen"))
		{
			commonGO["GateRod"].SetActive(false);
			commonGO["GateKey"].SetActive(false);
			commonGO["GateLeft"].transform.localPosition = new Vector3(-300.0f, 0.0f, commonGO["GateLeft"].transform.localPosition.z);
			commonGO["GateRight"].transform.localPosition = new Vector3(300.0f, 0.0f, commonGO["GateRight"].transform.localPosition.z);
		}
		if (StageFlag.GetStageData("r10_ShowArrow"))
		{
			commonGO["ArrowRight"].SetActive(true);
		}
		// The boxes advance in order: WoodBox1, then WoodBox2 after the quest, then WoodBox3 after
		// item 18. The itemGet18 check runs later, so it wins when both flags are set.
		if (StageFlag.GetStageData("R10WoodBoxQuestClear"))
		{
			stageGO["WoodBox1"].SetActive(false);
			stageGO["WoodBox2"].SetActive(true);
		}
		if (StageFlag.GetStageData("itemGet18"))
		{
			stageGO["WoodBox2"].SetActive(false);
			stageGO["WoodBox3"].SetActive(true);
		}
		if (StageFlag.GetStageData("R10ContainerQuestClear"))
		{
			stageGO["DoorClose"].SetActive(false);
			stageGO["DoorOpen"].SetActive(true);
		}
		// Once item 19 has been taken, the tank stays hidden.
		if (StageFlag.GetStageData("itemGet19"))
		{
			stageGO["PoriTank"].SetActive(false);
		}
	}

	private void OnClickArrowRight()
	{
		if (gameManager.isAnimation)
		{
			return;
		}
		// Records room 11 as the current room before asking the game manager to switch.
		UserData.nowRoomNumber = 11;
		gameManager.ChangeRoom(UserData.nowRoomNumber);
	}

	private void OnClickArrowDown()
	{
		if (gameManager.isAnimation)
		{
			return;
		}
		UserData.nowRoomNumber = 4;
		gameManager.ChangeRoom(UserData.nowRoomNumber);
	}
	/// <summary>
	/// 猫にパンイベント
	/// </summary>
	private void ItemUseBread()
	{
		// Item ids 5 to 8 all count as bread. For example, selectedItem 6 feeds the cat, while 9
		// only shows the BossCat_R10 text.
		if(UserData.selectedItem == 5 || UserData.selectedItem == 6 || UserData.selectedItem == 7 || UserData.selectedItem == 8)
		{
			//持っているアイテムはパンだった場合
			gameManager.UseItem(true);
			StageFlag.SetStageData("r10_BreadUse",true);
			gameManager.ShowTapText("BosCat_BreadUse");
			// Setting isAnimation blocks arrow, cat body and gate taps; nothing in this file sets
			// it back to false.
			gameManager.isAnimation = true;
			StartAnimation();
		}
		else
		{
			//持っていたアイテムがパン以外
			gameManager.ShowTapText("BossCat_R10");
		}
	}
	/// <summary>
	/// ボス猫がパンを食べるアニメーション
	/// </summary>
	void StartAnimation()
	{
		bossCatAnimator.SetTrigger("BreadUse");
	}
	/// <summary>
	/// カモメにパンイベント
	/// </summary>
	private void ItemUseBread_Seagull()
	{
		if(UserData.selectedItem == 5 || UserData.selectedItem == 6 || UserData.selectedItem == 7 || UserData.selectedItem == 8)
		{
			gameManager.ShowTapText("Seagull");
		}
	}
	
	private void OnClickGate()
	{
		// An active GateKey object means the gate is still locked. ChangeImagesByFlag hides it
		// once R10GateKeyQuestClear or r10_GateOpen is set.
		if (commonGO["GateKey"].activeSelf)
		{
			gameManager.ShowTapText("Gate");
		}
		else
		{
			Transform gateLeftTransform = commonGO["GateLeft"].transform;
			Transform gateRightTransform = commonGO["GateRight"].transform;
			// Both halves move 300 units apart over 1.5 seconds and keep their current z.
			gateLeftTransform.DOLocalMove(new Vector3(-300.0f, 0.0f, gateLeftTransform.localPosition.z), 1.5f);
			gateRightTransform.DOLocalMove(new Vector3(300.0f, 0.0f, gateRightTransform.localPosition.z), 1.5f);
			StageFlag.SetStageData("r10_GateOpen", true);
			// The 1.7-second delay lets the 1.5-second tween finish before ShowArrow reveals the
			// arrow. Invoke finds ShowArrow by name, so renaming the method stops the call.
			Invoke("ShowArrow", 1.7f);
		}
	}

	void ShowArrow()
	{
		StageFlag.SetStageData("r10_ShowArrow", true);
		ChangeImagesByFlag();
	}

	private void ItemGetCloth()
	{
		// With a full inventory nothing is given and itemGet18 stays unset, so the box can be
		// tapped again later.
		if (StageFlag.GetStageData("ItemMax"))
		{
			gameManager.IsItemMax();
		}
		else
		{
			gameManager.GetItem(18);
			StageFlag.SetStageData("itemGet18", true);
			gameManager.ShowTapText("ClothGet");
			ChangeImagesByFlag();
		}
	}

	private void ItemGetTank()
	{
		// Before the container quest is cleared, the tap does nothing. After that, the tank is
		// given unless the inventory is full.
		if (!StageFlag.GetStageData("R10ContainerQuestClear"))
		{
			
		}
		else if (StageFlag.GetStageData("ItemMax"))
		{
			gameManager.IsItemMax();
		}
		else
		{
			gameManager.GetItem(19);
			StageFlag.SetStageData("itemGet19", true);
			gameManager.ShowTapText("TankGet");
			ChangeImagesByFlag();
		}
	}
}
