/*
 * Runs the wooden-box number puzzle. Four panels each cycle from 0 to 9, and the OK button
 * compares them with a fixed combination, recording success in R10ContainerQuestClear.
 * OnActiveLayout binds the close, panel and OK handlers, then calls Reset to show every panel at
 * 0. Once the flag is set, panel taps are ignored and OK only closes the view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ゲーム詳細(木箱)Controller
/// </summary>
public class DetailContainerController : LayoutController {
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
	/// 回答
	/// </summary>
	private int[] answer = new int[5] {0,0,0,0,0};
	/// <summary>
	/// 正解
	/// </summary>
	private int[] correctAnswer = new int[5] {0,5,1,8,0};
	/// <summary>
	/// 正解判定
	/// </summary>
	private bool isEqual = true;

	/// <summary>
	/// コルーチンの返却
	/// </summary>
	/// <returns>The active layout.</returns>
	public override IEnumerator OnActiveLayout() {
		UserData.isDetail = true;
		//オブジェクトの取得
		ObjectController.GetAllGameObject(this.gameObject);
		// roomGO is static and replaced on every activation, so handlers bound earlier look up
		// objects in whatever dictionary was assigned last.
		roomGO = ObjectController.ObjectGO;
		gameManager = GameObject.Find(nameof(GameManager)).GetComponent<GameManager>();
		atlasSprite = new AtlasSprite("Images/InGame/GameDetailTexture1");

		gameManager.SetArrow(string.Empty);

		//×ボタン
		ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], ()=>{
			gameManager.HideDetail();
		});

		//クエスト
		for(int i=1;i<=4;i++) {
			// The copy gives each lambda its own panel number; capturing i would give every
			// handler 5.
			int i_Copy = i;
			ClickEvent.SetOnClickEvent(roomGO["Panel_" + i_Copy], ()=>{
				OnClickPanel(i_Copy);
			}, true);
		}

		ClickEvent.SetOnClickEvent(roomGO["ButtonOK"], ()=>{
			if(!StageFlag.GetStageData(nameof(StageFlag.R10ContainerQuestClear))) {
				AnswerCheck();
			}
			else {
				gameManager.HideDetail();
			}
		});
		// Reset must follow the creation of atlasSprite, because it fetches the panel sprites from
		// it.
		Reset();
		ChangeImagesByFlag();
		yield return null;
	}

	/// <summary>
	/// フラグによる画像の差し替え
	/// </summary>
	private void ChangeImagesByFlag() {
	}

	/// <summary>
	/// クエストリセット
	/// </summary>
	private void Reset() {
		this.answer = new int[5] {0,0,0,0,0};
		// Only indices 1 to 4 have panels. Index 0 stays 0, matching correctAnswer[0].
		for(int i=1;i<=this.answer.Length-1;i++) {
			roomGO["Panel_" + i].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("Room10WoodBox_Number_" + this.answer[i]);
		}
		this.isEqual = true;
	}

	/// <summary>
	/// 文字ボタン
	/// </summary>
	/// <param name="buttonNumber">文字番号</param>
	private void OnClickPanel(int buttonNumber) {
		//クエスト解決済だったら無効
		if(StageFlag.GetStageData(nameof(StageFlag.R10ContainerQuestClear))) {
			return;
		}

		Sound.PlaySE("pyoko");
		//数字差し替え
		if(this.answer[buttonNumber] < 9) {
			this.answer[buttonNumber]++;
		}
		else {
			this.answer[buttonNumber] = 0;
		}
		roomGO["Panel_" + buttonNumber].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("Room10WoodBox_Number_" + this.answer[buttonNumber]);
	}

	/// <summary>
	/// 回答の判定
	/// </summary>
	private void AnswerCheck() {
		if(StageFlag.GetStageData(nameof(StageFlag.R10ContainerQuestClear))) {
			return;
		}
		// Index 0 is compared too, but it always holds 0. The expected panel digits are therefore
		// 5, 1, 8 and 0.
		for(int i=0;i<=this.answer.Length-1;i++) {
			if(this.correctAnswer[i].Equals(answer[i])) {
				//正解
				continue;
			}
			// isEqual is only ever cleared here, and Reset restores it to true.
			this.isEqual = false;
			break;
		}
		if(!this.isEqual) {
			//間違い
			gameManager.ShowTapText("QuestFailure");
			// On failure the panels and isEqual are reset, so the next attempt starts clean.
			Reset();
		}
		else {
			//クエスト解決
			StageFlag.SetStageData(nameof(StageFlag.R10ContainerQuestClear), true);
			gameManager.ShowTapText("QuestClear");
			ChangeImagesByFlag();
		}
	}
}
