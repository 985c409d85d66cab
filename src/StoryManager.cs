/*
 * Shows the selected stage's story one line at a time, with the speaker's face taken from a sprite
 * atlas. Both the lines and the faces come from StorySetting for UserData.selectStage. When the
 * last line has passed, the scene moves on to the game.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Story of the selected stage: its lines one by one with the speaker's face, then the room scene.
/// </summary>
public class StoryManager : LayoutController {
    public GameObject popup;
    private AtlasSprite atlasSprite;
    private StorySetting storySetting;
    private Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
    private Dictionary<int, string> storyData;
    private Dictionary<int, string> faceData;
    /// <summary>
    /// A 1-based key into storyData and faceData. Both dictionaries need keys 1 through
    /// storyData.Count.
    /// </summary>
    private int lineNumber = 1;

    public override IEnumerator OnActiveLayout() {
        ObjectController.GetAllGameObject(GameObject.Find("CanvasStory"));
        GO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();

        // 初回は1面から
        if (UserData.GetInt("LatestStageNumber") == 0) {
            UserData.SetInt("LatestStageNumber", 1);
        }
        // メニューのTopからは最新ステージ
        if (UserData.selectStage == 0) {
            UserData.selectStage = UserData.GetInt("LatestStageNumber");
        }

        atlasSprite = new AtlasSprite("Images/Story_Texture");
        storySetting = GameObject.Find("StorySetting").GetComponent<StorySetting>();
        storyData = storySetting.GetStoryData(UserData.selectStage);
        faceData = storySetting.GetStoryFaceData(UserData.selectStage);

        SetLine();
        yield return null;
    }

    private void SetLine() {
        // The face is looked up with the same line number, so each line needs an entry in faceData
        // too.
        GO["StoryText"].GetComponent<TextMeshProUGUI>().text = storyData[lineNumber];
        GO["Face"].GetComponent<Image>().sprite = atlasSprite.GetSprite(faceData[lineNumber]);
    }

    public void OnClickButtonNext() {
        Sound.PlaySE("pyoko");
        if (lineNumber >= storyData.Count) {
            LayoutController.ChangeScene("GameScene");
            return;
        }
        lineNumber++;
        SetLine();
    }

    public void OnClickButtonHowTo() {
        Sound.PlaySE("pyoko");
        GameObject ins = Instantiate(Resources.Load("Prefabs/Popup/Popup_TutorialStory")) as GameObject;
        ins.transform.SetParent(popup.transform, false);
    }
}
