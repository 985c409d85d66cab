/*
 * Animation hooks for the room 12 fishing clip. They lock input through GameManager.isAnimation,
 * hand out the next catch based on stage flags, clear the fishing-rod-in-use flag and make
 * Room12Controller redraw. Start finds that controller on the grandparent.
 */
using UnityEngine;

public class FishingAnimationController : MonoBehaviour {
    GameManager gameManager;
    Room12Controller room12Controller;
    GameObject parent1;
    GameObject parent2;

    // Use this for initialization
    void Start() {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        parent1 = transform.parent.gameObject;
        parent2 = parent1.transform.parent.gameObject;
        room12Controller = parent2.GetComponent<Room12Controller>();
    }

    void StartAnimation() {
        gameManager.isAnimation = true;
        SetSE();
    }

    void EndAnimation() {
        gameManager.isAnimation = false;

        // Catches come in a fixed order: a run with neither flag set gives item 25 and CanGet, the
        // next gives 26 and BootsGet, and every later run only shows NonFish.
        if (!StageFlag.GetStageData("itemGet25")) {
            gameManager.GetItem(25);
            StageFlag.SetStageData("itemGet25", true);
            gameManager.ShowTapText("CanGet");
        } else if (!StageFlag.GetStageData("itemGet26")) {
            gameManager.GetItem(26);
            StageFlag.SetStageData("itemGet26", true);
            gameManager.ShowTapText("BootsGet");
        } else {
            gameManager.ShowTapText("NonFish");
        }

        // This flag is cleared in every branch before ChangeImagesByFlag, so the redraw sees it as
        // false.
        StageFlag.SetStageData("r12_itemUseFishingRod", false);

        room12Controller.ChangeImagesByFlag();
    }

    // 最後の一匹がGETできたなら
    void StageClear() {
        gameManager.isAnimation = false;
        StageFlag.SetStageData("r12_itemUseFishingRod", false);

        gameManager.StageClear();
    }

    void SetSE() {
        Sound.PlaySE("water_drop");
    }

    void SetSEHirame() {
        Sound.PlaySE("shakin");
    }

    void ShowText() {
    }


    void HideText() {
        gameManager.HideTapText();
    }

}
