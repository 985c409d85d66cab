/*
 * Runs the symbol-alignment gate-key puzzle. Three buttons each slide one mark vertically with
 * DOTween between three heights from markPosition, and OK compares the chosen positions with a
 * fixed pattern. The answer stores a position index from 1 to 3 per mark. That index selects the
 * local y value, so markPosition[0] is never used for a mark. Success sets R10GateKeyQuestClear,
 * after which button presses are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// ゲーム詳細(記号合わせ・門の鍵)Controller
/// </summary>
public class DetailGateKeyController : LayoutController {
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
	private int[] answer = new int[4] {0,1,1,1};
	/// <summary>
	/// 正解
	/// </summary>
	private int[] correctAnswer = new int[4] {0,3,1,2};
	/// <summary>
	/// マークの配置
	/// </summary>
	private float[] markPosition = new float[4] {0f,-40f,30f,100f};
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
		// roomGO is static and refilled on every activation from whatever ObjectController
		// collected for this layout.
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
			// The copy keeps each button bound to its own mark number rather than the loop's final
			// value.
			int i_Copy = i;
			//下、中、上ボタン
			ClickEvent.SetOnClickEvent(roomGO["Button" + i_Copy], ()=>{
				OnClickButton(i_Copy);
			}, true);
		}

		ClickEvent.SetOnClickEvent(roomGO["ButtonOK"], ()=>{
			if(!StageFlag.GetStageData(nameof(StageFlag.R10GateKeyQuestClear))) {
				AnswerCheck();
			}
			else {
				gameManager.HideDetail();
			}
		});
		// Reset tweens all marks to position 1, which is y = -40, over 0.5 seconds, so the view
		// opens with the marks animating into place.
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
		// Marks start at index 1, not 0, so each one begins at the lowest of the three heights.
		this.answer = new int[4] {0,1,1,1};
		for(int i=1;i<=this.answer.Length-1;i++) {
			// Only the y coordinate changes; x and z are kept from the mark's current local
			// position.
			roomGO["Mark_" + i].transform.DOLocalMove(new Vector3(roomGO["Mark_" + i].transform.localPosition.x, this.markPosition[this.answer[i]], roomGO["Mark_" + i].transform.localPosition.z), 0.5f);
		}
		this.isEqual = true;
	}

	/// <summary>
	/// 文字ボタン
	/// </summary>
	/// <param name="buttonNumber">文字番号</param>
	private void OnClickButton(int buttonNumber) {
		//クエスト解決済だったら無効
		if(StageFlag.GetStageData(nameof(StageFlag.R10GateKeyQuestClear))) {
			return;
		}

		Sound.PlaySE("pyoko");
		//記号位置の差し替え
		if(this.answer[buttonNumber] < 3) {
			this.answer[buttonNumber]++;
		}
		else {
			this.answer[buttonNumber] = 1;
		}
		// Taps use a shorter 0.3-second tween than Reset.
		roomGO["Mark_" + buttonNumber].transform.DOLocalMove(new Vector3(roomGO["Mark_" + buttonNumber].transform.localPosition.x, this.markPosition[this.answer[buttonNumber]], roomGO["Mark_" + buttonNumber].transform.localPosition.z), 0.3f);
	}

	/// <summary>
	/// 回答の判定
	/// </summary>
	private void AnswerCheck() {
		if(StageFlag.GetStageData(nameof(StageFlag.R10GateKeyQuestClear))) {
			return;
		}
		// The correct pattern {0,3,1,2} means Mark_1 at y 100, Mark_2 at -40 and Mark_3 at 30.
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
			// After a wrong answer every mark slides back to the lowest position.
			Reset();
		}
		else {
			//クエスト解決
			StageFlag.SetStageData(nameof(StageFlag.R10GateKeyQuestClear), true);
			gameManager.ShowTapText("QuestClear");
			ChangeImagesByFlag();
		}
	}
}
