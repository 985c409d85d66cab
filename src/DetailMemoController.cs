/*
 * Shows a memo close-up whose picture depends on the current stage. OnActiveLayout caches the
 * memo's SpriteRenderer, binds the close button and applies the stage's sprite. The view has no
 * puzzle and sets no flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ゲーム詳細(メモ)Controller
/// </summary>
public class DetailMemoController : LayoutController {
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
	/// メモSpriteRenderer
	/// </summary>
	private SpriteRenderer memoSR;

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
		// The renderer is cached before SetStageObject runs, since that method assigns the sprite
		// through it.
		memoSR = roomGO["Memo"].GetComponent<SpriteRenderer>();

		gameManager.SetArrow(string.Empty);

		//×ボタン
		ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], ()=>{
			gameManager.HideDetail();
		});
		// UserData.selectStage decides which memo image is shown.
		SetStageObject(UserData.selectStage);
		ChangeImagesByFlag();
		yield return null;
	}

	/// <summary>
	/// ステージ別のオブジェクトの配置
	/// </summary>
	private void SetStageObject(int _stageNumber) {
		// Only stages 7, 10 and 11 swap the sprite. Any other stage keeps the sprite already set
		// on the Memo object.
		switch(_stageNumber) {
			case 7:
				//7面
				memoSR.sprite = atlasSprite.GetSprite("Room1Memo_Memo");
				break;
			case 10:
				//10面
				memoSR.sprite = atlasSprite.GetSprite("DetailMemo_Memo2");
				break;
			case 11:
				//11面
				memoSR.sprite = atlasSprite.GetSprite("DetailMemo_Memo3");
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
	}
}
