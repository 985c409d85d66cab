/*
 * Runs the temple's cat code: each of three panels cycles its cat through colours 1 to 3 on every
 * press, and OK compares the panels with red, yellow, black. A wrong guess shows QuestFailure and
 * sets all panels back to red. A right one sets R8TempleQuestClear, after which the panels ignore
 * presses and OK only closes the detail.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ゲーム詳細(神社)Controller
/// </summary>
public class DetailTempleController : LayoutController {
	/// <summary>
	/// GameObject配列
	/// </summary>
	private static Dictionary<string,GameObject> roomGO = new Dictionary<string,GameObject>();
	/// <summary>
	/// GameManager
	/// </summary>
	private GameManager gameManager;
	/// <summary>
	/// AtlasSprite
	/// </summary>
	private AtlasSprite atlasSprite;
	/// <summary>
	/// 回答 (1 red, 2 yellow, 3 black)
	/// </summary>
	private int[] answer = new int[4] {0,1,1,1};
	/// <summary>
	/// 正解
	/// </summary>
	private int[] correctAnswer = new int[4] {0,1,2,3};
	private bool isEqual = true;

	/// <summary>
	/// コルーチンの返却
	/// </summary>
	/// <returns>The active layout.</returns>
	public override IEnumerator OnActiveLayout() {
		UserData.isDetail = true;
		//オブジェクトの取得
		ObjectController.GetAllGameObject(this.gameObject);
		roomGO = ObjectController.ObjectGO;
		gameManager = GameObject.Find(nameof(GameManager)).GetComponent<GameManager>();
		atlasSprite = new AtlasSprite("Images/InGame/GameDetailTexture1");

		gameManager.SetArrow(string.Empty);

		//×ボタン
		ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], ()=>{
			gameManager.HideDetail();
		});

		//クエスト
		for(int i=1;i<=3;i++) {
			// Each handler needs its own copy; capturing i itself would give every panel the value
			// the loop ended with, 4, which is out of range of answer.
			int i_Copy = i;
			ClickEvent.SetOnClickEvent(roomGO["Panel_" + i_Copy], ()=>{
				OnClickPanel(i_Copy);
			}, true);
		}

		ClickEvent.SetOnClickEvent(roomGO["ButtonOK"], ()=>{
			if(!StageFlag.GetStageData("R8TempleQuestClear")) {
				AnswerCheck();
			}
			else {
				gameManager.HideDetail();
			}
		});
		Reset();
		yield return null;
	}

	/// <summary>
	/// クエストリセット
	/// </summary>
	private void Reset() {
		this.answer = new int[4] {0,1,1,1};
		for(int i=1;i<=this.answer.Length-1;i++) {
			roomGO["Panel_" + i].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("Room8Temple_Cat_" + this.answer[i]);
		}
		// A failed check leaves isEqual false, so it is set back here; otherwise the next check
		// would fail even on the right answer.
		this.isEqual = true;
	}

	/// <summary>
	/// 猫の色ボタン
	/// </summary>
	/// <param name="buttonNumber">猫番号</param>
	private void OnClickPanel(int buttonNumber) {
		//クエスト解決済だったら無効
		if(StageFlag.GetStageData("R8TempleQuestClear")) {
			return;
		}

		Sound.PlaySE("pyoko");
		// Wraps after black: a panel at 3 goes back to 1, red.
		if(this.answer[buttonNumber] < 3) {
			this.answer[buttonNumber]++;
		}
		else {
			this.answer[buttonNumber] = 1;
		}
		roomGO["Panel_" + buttonNumber].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("Room8Temple_Cat_" + this.answer[buttonNumber]);
	}

	/// <summary>
	/// 回答の判定
	/// </summary>
	private void AnswerCheck() {
		// Starting at index 0 is harmless, since both arrays hold 0 there.
		for(int i=0;i<=this.answer.Length-1;i++) {
			if(this.correctAnswer[i].Equals(answer[i])) {
				//正解
				continue;
			}
			this.isEqual = false;
			break;
		}
		if(!this.isEqual) {
			//間違い
			gameManager.ShowTapText("QuestFailure");
			Reset();
		}
		else {
			//クエスト解決
			StageFlag.SetStageData("R8TempleQuestClear", true);
			gameManager.ShowTapText("QuestClear");
		}
	}
}
