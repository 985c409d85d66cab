/*
 * Animation hooks for the room 8 god-cat clip. The start raises GameManager.isAnimation and plays
 * the holy sound; the end lowers it, records ShowGodCat and shows the GodCat text. A separate
 * item-get end hands out item 33 with its flag and the ButterGet text.
 */
using UnityEngine;

public class GodCatAnimationController : MonoBehaviour {
    GameManager gameManager;
    Room8Controller room8Controller;
    GameObject parent1;
    GameObject parent2;

    // Use this for initialization
    void Start() {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        parent1 = transform.parent.gameObject;
        parent2 = parent1.transform.parent.gameObject;
        room8Controller = parent2.GetComponent<Room8Controller>();
    }

    void StartAnimation() {
        gameManager.isAnimation = true;
        SetSEHoly();
    }

    void EndAnimation() {
        gameManager.isAnimation = false;
        StageFlag.SetStageData("ShowGodCat", true);

        ShowText();
    }

    /// <summary>
    /// Lowers isAnimation itself, the same way EndAnimation does.
    /// </summary>
    void EndItemGet() {
        gameManager.isAnimation = false;

        gameManager.GetItem(33);
        StageFlag.SetStageData("itemGet33", true);
        gameManager.ShowTapText("ButterGet");
    }

    void SetSEHoly() {
        Sound.PlaySE("holy");
    }

    void ShowText() {
        gameManager.ShowTapText("GodCat");
    }
    
    void HideText() {
        gameManager.HideTapText();
    }
}
