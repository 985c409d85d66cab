/*
 * Sets up the wine detail in room 12. On activation it collects the child objects by name, passes
 * an empty arrow setting to the game manager, and wires the close button to HideDetail.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 【部屋12】詳細 ワインの制御
/// </summary>
public class DetailWineController : LayoutController
{
	//オブジェクトの参照格納用Dictionary
	static private Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

	GameManager gameManager;

	public override IEnumerator OnActiveLayout()
	{
		// Marks the view as a detail; the room controllers set this back to false when they
		// activate.
		UserData.isDetail = true;
		ObjectController.GetAllGameObject(gameObject);
		roomGO = ObjectController.ObjectGO;
		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		gameManager.SetArrow(string.Empty);
		ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () =>
		{
			gameManager.HideDetail();
		}, false);
		ChangeImagesByFlag();
		yield return null;
	}
	private void ChangeImagesByFlag()
	{
	}
}
