/*
 * Animation hooks for the room 9 boss-cat clip. They lock input with GameManager.isAnimation, open
 * or close the toilet door by setting stage flags and having Room9Controller redraw, and at the
 * end clear the stage after hiding the tap text.
 */
using UnityEngine;

public class R9BossCatAnimationController : MonoBehaviour {
    GameManager gameManager;
    Room9Controller room9Controller;
    GameObject parent1;
    GameObject parent2;

    // Use this for initialization
    void Start() {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        parent1 = transform.parent.gameObject;
        parent2 = parent1.transform.parent.gameObject;
        room9Controller = parent2.GetComponent<Room9Controller>();
    }

    void StartAnimation() {
        gameManager.isAnimation = true;
    }

    void EndAnimation() {
        gameManager.isAnimation = false;
    }

    void StageClear() {
        gameManager.isAnimation = false;
        HideText();

        gameManager.StageClear();
    }

    // ドアを開く
    void DoorOpen() {
        // Both door hooks clear the half-open flag, so the door ends either fully open or closed;
        // ChangeImagesByFlag then redraws from these flags.
        StageFlag.SetStageData("r9_ToiletDoorHalfOpen", false);
        StageFlag.SetStageData("r9_ToiletDoorOpen", true);
        room9Controller.ChangeImagesByFlag();
    }

    // ドアを閉める
    void DoorClose() {
        StageFlag.SetStageData("r9_ToiletDoorHalfOpen", false);
        StageFlag.SetStageData("r9_ToiletDoorOpen", false);
        room9Controller.ChangeImagesByFlag();
    }

    void ShowText() {
    }
    
    void HideText() {
        gameManager.HideTapText();
    }
}
