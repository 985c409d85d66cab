/*
 * Sets up the detail view for the memo in room 11. On activation it collects the child objects by
 * name, passes an empty arrow setting to the game manager, wires the close button to HideDetail,
 * and records that the memo has been shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 【部屋11】詳細 土にささったメモの制御
/// </summary>
public class DetailBottleMemoController : LayoutController
{
	//オブジェクトの参照格納用Dictionary
	static private Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

	GameManager gameManager;

	public override IEnumerator OnActiveLayout()
	{
		UserData.isDetail = true;
		ObjectController.GetAllGameObject(gameObject);
		roomGO = ObjectController.ObjectGO;

		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		gameManager.SetArrow(string.Empty);
		ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () =>
		{
			gameManager.HideDetail();
		}, false);
		// This flag is set on every activation, so it only records that the memo was viewed at
		// least once; nothing here clears it.
		StageFlag.SetStageData("r11_ShowBottleMemo", true);
		ChangeImagesByFlag();
		yield return null;
	}
	private void ChangeImagesByFlag()
	{
	}
}
