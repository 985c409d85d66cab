/*
 * Popup offering a hint for watching a video ad. Its text is a fixed Chinese string, and the show
 * button closes it, silences sound and asks GameAdManager to play the video.
 */
using System.Collections;
using System.Collections.Generic;
using com.moogle.gameworks;
using TMPro;
using UnityEngine;

public class ShowMovieController : LayoutController {

    static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();

    public void View() {
    }

    public void Hide() {
        Destroy(gameObject);
    }

    public override IEnumerator OnActiveLayout() {
        ObjectController.GetAllGameObject(gameObject);
        popupGO = ObjectController.ObjectGO;

        TextMeshProUGUI descriptionText = popupGO["Text"].GetComponent<TextMeshProUGUI>();
        descriptionText.text = "看个广告\n就能获得提示喵！";
        yield return null;
    }

    // アドモブ再生ボタン
    public void OnClickShow() {
        Hide();

        // Stops all SE and BGM before the video; nothing in this method restarts them.
        Sound.StopAllSE();
        Sound.StopBGM();


        // WatchVideo records the outcome on the static GameAdManager: true from the first
        // callback, false from the second.
        GameAdManager.Instance.ShowVideo(() => {
            // 再生終了した際の処理
            Debug.Log("播放视频广告成功");
            GameAdManager.WatchVideo = true;
        }, () => {
            // 再生を中止した際の処理
            Debug.Log("播放视频广告失败");
            GameAdManager.WatchVideo = false;
        });
    }
}
