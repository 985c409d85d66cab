/*
 * These are animation hooks for a bird clip that raise and lower GameManager.isAnimation and hide
 * the tap text. Start needs an object named GameManager and a grandparent transform that carries
 * Room9Controller.
 */
using UnityEngine;

public class BirdAnimationController : MonoBehaviour {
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

    void ShowText() {
    }

    void HideText() {
        gameManager.HideTapText();
    }

}
