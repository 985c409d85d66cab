/*
 * Animation hooks for the room 10 boss-cat clip. The start raises GameManager.isAnimation, the end
 * calls GameManager.StageClear without lowering that flag here, and HideText clears the tap text.
 */
using UnityEngine;

public class R10BossCatAnimationController : MonoBehaviour {
    GameManager gameManager;
    Room10Controller room10Controller;
    GameObject parent1;
    GameObject parent2;

    // Use this for initialization
    void Start() {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        // Needs a grandparent transform to exist.
        parent1 = transform.parent.gameObject;
        parent2 = parent1.transform.parent.gameObject;
        room10Controller = parent2.GetComponent<Room10Controller>();
    }

    void StartAnimation() {
        gameManager.isAnimation = true;
    }

    void EndAnimation() {
        gameManager.StageClear();
    }

    void ShowText() {
    }
    
    void HideText() {
        gameManager.HideTapText();
    }
}
