using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ストーリーチュートリアル
/// </summary>
public class TutorialStoryController : LayoutController {
	/// <summary>
	/// GameObject配列
	/// </summary>
	private static Dictionary<string,GameObject> popupGO = new Dictionary<string,GameObject>();
	/// <summary>
	/// AtlasSprite
	/// </summary>
	private AtlasSprite atlasSprite;
	/// <summary>
	/// 画面クリック回数
	/// </summary>
	private int clickCount = 0;

	/// <summary>
	/// 閉じる
	/// </summary>
	public void Hide() {
		// Destroys the whole popup object rather than hiding it.
		Destroy(this.gameObject);
	}

	/// <summary>
	/// コルーチンの返却
	/// </summary>
	/// <returns>The active layout.</returns>
	public override IEnumerator OnActiveLayout() {
		//オブジェクトの取得
		ObjectController.GetAllGameObject(this.gameObject);
		// popupGO is static, so all instances share the last lookup. Tutorial1 and Tutorial2 must
		// exist in it.
		popupGO = ObjectController.ObjectGO;

		yield return null;
	}

	/// <summary>
	/// 画像差し替え(海外版チュートリアル画像)
	/// </summary>
	private void SetImageOverseas() {
		popupGO["Tutorial1"].GetComponent<Image>().sprite = atlasSprite.GetSprite("Tutorial1");
		popupGO["Tutorial2"].GetComponent<Image>().sprite = atlasSprite.GetSprite("Tutorial2");
	}

	/// <summary>
	/// 画面クリック時の挙動
	/// </summary>
	public void OnClickTutorial() {
		clickCount++;
		// The first tap switches to the second image and the second tap finishes. clickCount only
		// grows, so later taps match neither branch.
		if(clickCount == 1) {
			Next();
		}
		else if(clickCount == 2) {
			Finish();
		}
	}

	/// <summary>
	/// 次の画像へ
	/// </summary>
	private void Next() {
		popupGO["Tutorial1"].SetActive(false);
		popupGO["Tutorial2"].SetActive(true);
	}

	/// <summary>
	/// チュートリアル終了
	/// </summary>
	private void Finish() {
		// The flag is written before Hide destroys the object.
		UserData.SetFlag("TutorialFinish", true);
		this.Hide();
	}
}
