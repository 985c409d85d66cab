/*
 * Drives the first room, used across many stages. OnActiveLayout first collects two name-to-object
 * dictionaries, commonGO for shared furniture and stageGO for per-stage extras. It then binds tap
 * handlers and clears the transient r1_ door, basket and bank flags. Next, SetStageObject turns on
 * the current stage's extras, and ChangeImagesByFlag snaps positions and hides anything already
 * collected or solved. Item pickups share one pattern: refuse when ItemMax is set, otherwise grant
 * item N, set itemGetN, show text and refresh. The bank and shelf puzzles run in separate detail
 * views, linked to this room through the quest flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 1面Controller
/// </summary>
public class Room1Controller : LayoutController {
	/// <summary>
	/// 共通オブジェクト配列
	/// </summary>
	private static Dictionary<string, GameObject> commonGO = new Dictionary<string, GameObject>();
	/// <summary>
	/// 固有オブジェクト配列
	/// </summary>
	private static Dictionary<string, GameObject> stageGO = new Dictionary<string, GameObject>();
	/// <summary>
	/// GameManager
	/// </summary>
	private GameManager gameManager;

	/// <summary>
	/// コルーチンの返却
	/// </summary>
	/// <returns>The active layout.</returns>
	public override IEnumerator OnActiveLayout() {
		UserData.isDetail = false;
		//オブジェクトの取得
		ObjectController.GetAllGameObject(GameObject.Find("CommonObject"));
		// ObjectGO is read right after each GetAllGameObject call, before the next collection
		// runs, so each dictionary matches its own root.
		commonGO = ObjectController.ObjectGO;
		ObjectController.HideDictionary();
		ObjectController.GetAllGameObject(GameObject.Find("ProprietaryObject"));
		stageGO = ObjectController.ObjectGO;
		ObjectController.HideDictionary();
		gameManager = GameObject.Find(nameof(GameManager)).GetComponent<GameManager>();

		gameManager.SetArrow("R");

		//4面開始時のアイテム取得
		if(UserData.selectStage == 4 && !StageFlag.GetStageData(nameof(StageFlag.GetBread))) {
			for(int i=5;i<=8;i++) {
				gameManager.GetItemBeginning(i);
			}
			StageFlag.SetStageData(nameof(StageFlag.GetBread), true);
		}

		//タップイベントの付与
		//戸棚右扉
		ClickEvent.SetOnClickEvent(commonGO["ShelfDoor1"], ()=>{
			//7面のみ、クエスト解決していなければクエストに
			if(UserData.selectStage == 7 && !StageFlag.GetStageData(nameof(StageFlag.R1ShelfQuestClear))) {
				gameManager.ShowDetail("Shelf");
			}
			else {
				OnClickShelfRightDoor();
			}
		});

		//戸棚左扉
		ClickEvent.SetOnClickEvent(commonGO["ShelfDoor2"], ()=>{
			//7面のみ、クエスト解決していなければクエストに
			if(UserData.selectStage == 7 && !StageFlag.GetStageData(nameof(StageFlag.R1ShelfQuestClear))) {
				gameManager.ShowDetail("Shelf");
			}
			else {
				OnClickShelfLeftDoor();
			}
		});

		//戸棚カゴ
		ClickEvent.SetOnClickEvent(commonGO["Basket"], ()=>{
			OnClickBasket();
		});

		//戸棚貯金箱
		ClickEvent.SetOnClickEvent(commonGO["PiggyBank1"], ()=>{
			OnClickBank();
		});

		//戸
		ClickEvent.SetOnClickEvent(commonGO["Door"], ()=>{
			OnClickDoor();
		});

		//鍵のアイテム取得
		ClickEvent.SetOnClickEvent(stageGO["Key"], ()=>{
			ItemGetKey();
		});

		//接着剤のアイテム取得
		ClickEvent.SetOnClickEvent(stageGO["Glue"], ()=>{
			ItemGetGlue();
		});

		//戸棚貯金箱
		ClickEvent.SetOnClickEvent(stageGO["PiggyBank2"], ()=>{
			gameManager.ShowDetail("Bank");
		});

		//戸棚コイン
		ClickEvent.SetOnClickEvent(stageGO["Coin2"], ()=>{
			ItemGetCoin();
		});

		//紙
		ClickEvent.SetOnClickEvent(stageGO["Memo"], ()=>{
			//カゴが動いている状態のときのみメモの詳細
			if(!StageFlag.GetStageData(nameof(StageFlag.r1_BasketMove))) {
				// The memo can be opened only while the basket is pulled out; with the basket in,
				// tapping it does nothing.
				return;
			}
			gameManager.ShowDetail("Memo");
		});

		//トイレットペーパーのアイテム取得
		ClickEvent.SetOnClickEvent(stageGO["ToiletPaper"], ()=>{
			ItemGetToiletPaper();
		});

		//りんごのアイテム取得
		ClickEvent.SetOnClickEvent(stageGO["Apple"], ()=>{
			ItemGetApple();
		});
		// These four flags are reset on every entry, so the room always opens with both doors
		// closed and the basket and bank pushed in.
		StageFlag.SetStageData(nameof(StageFlag.r1_ShelfLeftDoorOpen), false);
		StageFlag.SetStageData(nameof(StageFlag.r1_ShelfRightDoorOpen), false);
		StageFlag.SetStageData(nameof(StageFlag.r1_BasketMove), false);
		StageFlag.SetStageData(nameof(StageFlag.r1_BankMove), false);
		// SetStageObject must run before ChangeImagesByFlag. For example, stage 2 turns on Key,
		// and the flag pass then hides it again if itemGet1 is already set.
		SetStageObject(UserData.selectStage);
		ChangeImagesByFlag();
		yield return null;
	}

	/// <summary>
	/// ステージ別のオブジェクトの配置
	/// </summary>
	private void SetStageObject(int _stageNumber) {
		// Stages without a case, such as 8 or 9, leave the stage objects as they are.
		switch(_stageNumber) {
			case 1:
				//1面
				stageGO["ToiletPaper"].SetActive(true);
				break;
			case 2:
				//2面
				stageGO["Key"].SetActive(true);
				stageGO["ToiletPaper"].SetActive(true);
				break;
			case 3:
				//3面
				stageGO["ToiletPaper"].SetActive(true);
				break;
			case 4:
				//4面
				stageGO["Glue"].SetActive(true);
				stageGO["ToiletPaper"].SetActive(true);
				break;
			case 5:
			case 6:
				//5・6面
				stageGO["ToiletPaper"].SetActive(true);
				break;
			case 7:
				//7面
				stageGO["ShelfQuest"].SetActive(true);
				stageGO["Memo"].SetActive(true);
				stageGO["ToiletPaper"].SetActive(true);
				break;
			case 10:
			case 11:
				//10・11面
				stageGO["Memo"].SetActive(true);
				break;
			case 13:
				//13面
				commonGO["Basket"].SetActive(false);
				commonGO["BasketShadow"].SetActive(false);
				stageGO["BasketObject"].SetActive(true);
				break;
			default:
				//それ以外は何もしない
				break;
		}
	}

	/// <summary>
	/// フラグによる画像の差し替え
	/// </summary>
	private void ChangeImagesByFlag() {
		//戸棚の扉
		if(!StageFlag.GetStageData(nameof(StageFlag.r1_ShelfLeftDoorOpen))) {
			//閉じた状態
			commonGO["ShelfDoor2"].transform.localPosition = new Vector3(0f, 0f, -6f);
		}
		else {
			//開いた状態
			commonGO["ShelfDoor2"].transform.localPosition = new Vector3(150f, 0f, -6f);
		}
		// When open, the left door sits at x 150 and the right at x -150. Their z values differ,
		// -6 and -4, to keep a fixed draw order.
		if(!StageFlag.GetStageData(nameof(StageFlag.r1_ShelfRightDoorOpen))) {
			//閉じた状態
			commonGO["ShelfDoor1"].transform.localPosition = new Vector3(0f, 0f, -4f);
		}
		else {
			//開いた状態
			commonGO["ShelfDoor1"].transform.localPosition = new Vector3(-150f, 0f, -4f);
		}

		//カゴ
		if(!StageFlag.GetStageData(nameof(StageFlag.r1_BasketMove))) {
			//戻った状態
			commonGO["Basket"].transform.localPosition = new Vector3(0f, 0f, -20f);
		}
		else {
			//出た状態
			commonGO["Basket"].transform.localPosition = new Vector3(0f, 50f, -20f);
		}

		//貯金箱
		if(!StageFlag.GetStageData(nameof(StageFlag.r1_BankMove))) {
			//戻った状態
			commonGO["PiggyBank1"].transform.localPosition = new Vector3(0f, 0f, -12f);
		}
		else {
			//出た状態
			commonGO["PiggyBank1"].transform.localPosition = new Vector3(0f, 30f, -12f);
		}

		//鍵を取っていたら非表示
		if(StageFlag.GetStageData("itemGet1")) {
			stageGO["Key"].SetActive(false);
		}

		//接着剤を取っていたら非表示
		if(StageFlag.GetStageData("itemGet9")) {
			stageGO["Glue"].SetActive(false);
		}

		//貯金箱クエストをクリアしているならコインを表示
		if(!StageFlag.GetStageData("itemGet12") && StageFlag.GetStageData(nameof(StageFlag.R1BankQuestClear))) {
			stageGO["Quest"].SetActive(false);
			stageGO["Coin2"].SetActive(true);
		}
		//コインを取っているなら非表示
		else if(StageFlag.GetStageData("itemGet12")) {
			stageGO["Quest"].SetActive(false);
			stageGO["Coin2"].SetActive(false);
		}
		//戸棚クエストをクリアしていたら非表示
		if(StageFlag.GetStageData(nameof(StageFlag.R1ShelfQuestClear))) {
			stageGO["ShelfQuest"].SetActive(false);
		}

		//トイレットペーパーを取っていたら非表示
		if(StageFlag.GetStageData("itemGet16")) {
			stageGO["ToiletPaper"].SetActive(false);
		}

		//りんごを取っていたら非表示
		if(StageFlag.GetStageData("itemGet29")) {
			stageGO["Apple"].SetActive(false);
		}
	}

	/// <summary>
	/// 戸棚左扉押下時の挙動
	/// </summary>
	private void OnClickShelfLeftDoor() {
		//右扉が開いていたら右扉を閉じる
		if(StageFlag.GetStageData(nameof(StageFlag.r1_ShelfRightDoorOpen))) {
			// A left-door tap while the right door is open closes the right door instead. The
			// right-door handler ignores taps while the left is open, so clicks never leave both
			// doors open.
			OnClickShelfRightDoor();
			return;
		}

		Transform trDoor2 = commonGO["ShelfDoor2"].transform;
		//戸棚の扉がまだ開いていない場合
		if(!StageFlag.GetStageData(nameof(StageFlag.r1_ShelfLeftDoorOpen))) {
			//開く
			trDoor2.DOLocalMove(new Vector3(150f, 0f, trDoor2.localPosition.z), 1.0f);
			StageFlag.SetStageData(nameof(StageFlag.r1_ShelfLeftDoorOpen), true);
		}
		else {
		//戸棚の扉がもう開いている場合
			//閉じる
			trDoor2.DOLocalMove(new Vector3(0f, 0f, trDoor2.localPosition.z), 1.0f);
			StageFlag.SetStageData(nameof(StageFlag.r1_ShelfLeftDoorOpen), false);
		}
	}

	/// <summary>
	/// 戸棚右扉押下時の挙動
	/// </summary>
	private void OnClickShelfRightDoor() {
		//左扉の開閉中なら右扉は押せない
		if(StageFlag.GetStageData(nameof(StageFlag.r1_ShelfLeftDoorOpen))) {
			return;
		}

		Transform trDoor1 = commonGO["ShelfDoor1"].transform;
		//戸棚の扉がまだ開いていない場合
		if(!StageFlag.GetStageData(nameof(StageFlag.r1_ShelfRightDoorOpen))) {
			//開く
			trDoor1.DOLocalMove(new Vector3(-150f, 0f, trDoor1.localPosition.z), 1.0f);
			StageFlag.SetStageData(nameof(StageFlag.r1_ShelfRightDoorOpen), true);
		}
		else {
		//戸棚の扉がもう開いている場合
			//閉じる
			trDoor1.DOLocalMove(new Vector3(0f, 0f, trDoor1.localPosition.z), 1.0f);
			StageFlag.SetStageData(nameof(StageFlag.r1_ShelfRightDoorOpen), false);
		}
	}

	/// <summary>
	/// カゴ押下時の挙動
	/// </summary>
	private void OnClickBasket() {
		Transform trBasket = commonGO["Basket"].transform;
		//カゴがまだ動いていない場合
		if(!StageFlag.GetStageData(nameof(StageFlag.r1_BasketMove))) {
			//出す
			trBasket.DOLocalMove(new Vector3(0f, 50f, trBasket.localPosition.z), 0.5f);
			StageFlag.SetStageData(nameof(StageFlag.r1_BasketMove), true);
		}
		else {
		//カゴがもう動いてる場合
			//戻す
			trBasket.DOLocalMove(new Vector3(0f, 0f, trBasket.localPosition.z), 0.3f);
			StageFlag.SetStageData(nameof(StageFlag.r1_BasketMove), false);
		}
	}

	/// <summary>
	/// 貯金箱押下時の挙動
	/// </summary>
	private void OnClickBank() {
		Transform trBank = commonGO["PiggyBank1"].transform;
		//貯金箱がまだ動いていない場合
		if(!StageFlag.GetStageData(nameof(StageFlag.r1_BankMove))) {
			//出す
			trBank.DOLocalMove(new Vector3(0f, 30f, trBank.localPosition.z), 0.5f);
			gameManager.ShowTapText("Bank");
			StageFlag.SetStageData(nameof(StageFlag.r1_BankMove), true);
			//5面のみ時差で貯金箱の画像入れ替え
			if(UserData.selectStage == 5) {
				// The 0.6-second delay lets the 0.5-second slide-out finish before ChangeBankImage
				// swaps the bank object on stage 5.
				Invoke(nameof(ChangeBankImage), 0.6f);
			}
		}
		else {
		//貯金箱がもう動いてる場合
			//戻す
			trBank.DOLocalMove(new Vector3(0f, 0f, trBank.localPosition.z), 0.3f);
			StageFlag.SetStageData(nameof(StageFlag.r1_BankMove), false);
		}
	}

	/// <summary>
	/// 戸押下時の挙動
	/// </summary>
	private void OnClickDoor() {
		//クエスト
		if(UserData.selectStage == 1) {
			// On stage 1 the door only shows a message and never leads anywhere.
			gameManager.ShowTapText("Door_ST1");
			return;
		}
		//移動
		UserData.nowRoomNumber = 3;
		gameManager.ChangeRoom(UserData.nowRoomNumber);
	}

	/// <summary>
	/// 鍵のアイテム取得の挙動
	/// </summary>
	private void ItemGetKey() {
		if(StageFlag.GetStageData(nameof(StageFlag.ItemMax))) {
			gameManager.IsItemMax();
			return;
		}
		// The item id matches the flag suffix, here item 1 and itemGet1. Other pickups follow the
		// same pairing: 9, 12, 16 and 29.
		gameManager.GetItem(1);
		StageFlag.SetStageData("itemGet1", true);
		gameManager.ShowTapText("KeyGet_R1");
		ChangeImagesByFlag();
	}

	/// <summary>
	/// 接着剤のアイテム取得の挙動
	/// </summary>
	private void ItemGetGlue() {
		if(StageFlag.GetStageData(nameof(StageFlag.ItemMax))) {
			gameManager.IsItemMax();
			return;
		}
		gameManager.GetItem(9);
		StageFlag.SetStageData("itemGet9", true);
		gameManager.ShowTapText("GlueGet");
		ChangeImagesByFlag();
	}

	/// <summary>
	/// 貯金箱の画像入れ替え
	/// </summary>
	private void ChangeBankImage() {
		//貯金箱を戻す
		StageFlag.SetStageData(nameof(StageFlag.r1_BankMove), false);
		// The bank flag is cleared before the object swap, so a later return to this room starts
		// with the bank pushed in.
		commonGO["PiggyBank1"].SetActive(false);
		stageGO["PiggyBankObject"].SetActive(true);
	}

	/// <summary>
	/// コインのアイテム取得の挙動
	/// </summary>
	private void ItemGetCoin() {
		if(StageFlag.GetStageData(nameof(StageFlag.ItemMax))) {
			gameManager.IsItemMax();
			return;
		}
		gameManager.GetItem(12);
		// This is the same itemGet12 flag the bank detail sets, so taking the coin in either view
		// hides it in both.
		StageFlag.SetStageData("itemGet12", true);
		gameManager.ShowTapText("CoinGet");
		ChangeImagesByFlag();
	}

	/// <summary>
	/// トイレットペーパーのアイテム取得の挙動
	/// </summary>
	private void ItemGetToiletPaper() {
		//7面のみトイレットペーパーの取得可能
		if(UserData.selectStage != 7) {
			// On stages other than 7 the toilet paper only shows a message and is never collected.
			gameManager.ShowTapText("ToiletPaper");
			return;
		}

		if(StageFlag.GetStageData(nameof(StageFlag.ItemMax))) {
			gameManager.IsItemMax();
			return;
		}
		gameManager.GetItem(16);
		StageFlag.SetStageData("itemGet16", true);
		gameManager.ShowTapText("ToiletPaperGet");
		ChangeImagesByFlag();
	}

	/// <summary>
	/// りんごのアイテム取得の挙動
	/// </summary>
	private void ItemGetApple() {
		if(StageFlag.GetStageData(nameof(StageFlag.ItemMax))) {
			gameManager.IsItemMax();
			return;
		}
		gameManager.GetItem(29);
		StageFlag.SetStageData("itemGet29", true);
		gameManager.ShowTapText("AppleGet");
		ChangeImagesByFlag();
	}
}
