/*
 * Runs the room 10 wood box code puzzle. Four tappable panels each cycle a digit from 0 to 9,
 * storing it in answer and showing the matching sprite from the GameDetailTexture1 atlas. The OK
 * button compares the digits with correctAnswer. A wrong answer shows a failure text and resets
 * every panel to 0. A correct answer sets R10WoodBoxQuestClear; after that, panel taps are ignored
 * and OK just closes the detail.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 【部屋10】クエスト 板箱の詳細又はクエスト_木箱クイズの制御
/// </summary>
public class DetailWoodBoxController : LayoutController
{
	//オブジェクトの参照格納用Dictionary
	static private Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

	GameManager gameManager;
	AtlasSprite atlasSprite;

	/// <summary>
	/// Only panels 1 to 4 write here, so index 0 stays 0 and always matches correctAnswer[0]; the
	/// effective code is 1, 7, 3, 5.
	/// </summary>
	int[] answer = new int[5];
	int[] correctAnswer = { 0, 1, 7, 3, 5 };
	/// <summary>
	/// AnswerCheck sets this to false at the first mismatch, and only Reset sets it back to true.
	/// </summary>
	bool isEqual = true;

	public override IEnumerator OnActiveLayout()
	{
		UserData.isDetail = true;
		ObjectController.GetAllGameObject(gameObject);
		roomGO = ObjectController.ObjectGO;
		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		atlasSprite = new AtlasSprite("Images/InGame/GameDetailTexture1");
		gameManager.SetArrow(string.Empty);
		ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () =>
		{
			gameManager.HideDetail();
		}, false);
		for (int i = 1; i <= 4; i++)
		{
			// The copy gives each closure its own panel number; capturing i directly would make
			// every handler see the loop's final value, 5.
			int i_Copy = i;
			ClickEvent.SetOnClickEvent(roomGO["Panel_" + i_Copy], () =>
			{
				OnClickPanel(i_Copy);
			}, true);
		}
		ClickEvent.SetOnClickEvent(roomGO["ButtonOK"], () =>
		{
			if (!StageFlag.GetStageData("R10WoodBoxQuestClear"))
			{
				AnswerCheck();
			}
			else
			{
				gameManager.HideDetail();
			}
		}, false);
		// Reset uses atlasSprite and the Panel_ entries in roomGO, so it must run after both are
		// set above.
		Reset();
		ChangeImagesByFlag();
		yield return null;
	}
	/// <summary>
	/// フラグが立っているかで切り替える画像の管理
	/// </summary>
	private void ChangeImagesByFlag()
	{

	}
	/// <summary>
	/// ボタンを0に戻す
	/// </summary>
	private void Reset()
	{
		answer = new int[5];
		// The loop starts at 1 because index 0 has no panel; with length 5 it sets Panel_1 to
		// Panel_4 to the Room10WoodBox_Number_0 sprite.
		for (int i = 1; i <= answer.Length - 1; i++)
		{
			roomGO["Panel_" + i].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("Room10WoodBox_Number_" + answer[i]);
		}
		isEqual = true;
	}
	/// <summary>
	/// ボタンに書かれた数字を0-9に変更
	/// </summary>
	private void OnClickPanel(int buttonNumber)
	{
		if (StageFlag.GetStageData("R10WoodBoxQuestClear"))
		{
			return;
		}
		Sound.PlaySE("pyoko", 1);
		// The digit wraps around, so repeated taps go 0, 1, … 9, 0.
		if (answer[buttonNumber] < 9)
		{
			answer[buttonNumber]++;
		}
		else
		{
			answer[buttonNumber] = 0;
		}
		roomGO["Panel_" + buttonNumber].GetComponent<SpriteRenderer>().sprite = atlasSprite.GetSprite("Room10WoodBox_Number_" + answer[buttonNumber]);
	}
	/// <summary>
	/// 答え合わせ
	/// </summary>
	void AnswerCheck()
	{
		if (StageFlag.GetStageData("R10WoodBoxQuestClear"))
		{
			return;
		}
		// All five entries are compared. For example, panels 1, 7, 3, 5 match, while 1, 7, 3, 4
		// fails at index 4 and triggers a reset.
		for (int i = 0; i <= answer.Length - 1; i++)
		{
			if (!correctAnswer[i].Equals(answer[i]))
			{
				isEqual = false;
				break;
			}
		}
		if (!isEqual)
		{
			gameManager.ShowTapText("QuestFailure");
			Reset();
		}
		else
		{
			// Once this flag is set, OnClickPanel and AnswerCheck return early. Room10Controller
			// also uses it to swap WoodBox1 for WoodBox2.
			StageFlag.SetStageData("R10WoodBoxQuestClear", true);
			gameManager.ShowTapText("QuestClear");
			ChangeImagesByFlag();
		}
	}
}
