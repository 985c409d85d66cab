/*
 * Sets up the picture frame detail in room 12. On activation it wires the close button to
 * HideDetail, makes the Shrimp2 sprite fully transparent, and then starts a slow fade that brings
 * it back into view.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 【部屋12】詳細 額縁の制御
/// </summary>
public class DetailPictureController : LayoutController
{
	//オブジェクトの参照格納用Dictionary
	static private Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

	GameManager gameManager;
	SpriteRenderer picture;
	public override IEnumerator OnActiveLayout()
	{
		UserData.isDetail = true;
		ObjectController.GetAllGameObject(gameObject);
		roomGO = ObjectController.ObjectGO;
		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		picture = roomGO["Shrimp2"].GetComponent<SpriteRenderer>();
		// Alpha 0 hides the picture at open, so every activation restarts the fade from invisible.
		picture.color = new Color(1.0f, 1.0f, 1.0f, 0);
		gameManager.SetArrow(string.Empty);
		ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () =>
		{
			gameManager.HideDetail();
		}, false);
		FadeStart();
		ChangeImagesByFlag();
		yield return null;
	}
	private void ChangeImagesByFlag()
	{
	}
	private void FadeStart()
	{
		// The DOTween fade raises alpha to 1 over 30 seconds, so the image appears very gradually
		// while the detail stays open.
		picture.DOFade(1, 30);
	}
}
