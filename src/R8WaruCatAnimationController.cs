/*
 * Animation hooks for a room 8 cat clip that raise and lower GameManager.isAnimation around the
 * clip and hide the tap text. Start needs an object named GameManager and a grandparent that
 * carries Room8Controller.
 */
using UnityEngine;

public class R8WaruCatAnimationController : MonoBehaviour {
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
