/*
 * Animation hooks for the seagull clip. The start raises GameManager.isAnimation; the end records
 * EndInsectAnimation, lowers the flag and has the current room's controller redraw from the flags.
 */
using UnityEngine;

public class SeagullAnimationController : MonoBehaviour {
    GameManager gameManager;
    Room4Controller room4Controller;
    Room6Controller room6Controller;
    Room7Controller room7Controller;
    Room9Controller room9Controller;
    GameObject parent1;
    GameObject parent2;

    // Use this for initialization
    void Start() {
        // Start only caches GameManager and the grandparent; the room controller is resolved when
        // the animation ends.
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        parent1 = transform.parent.gameObject;
        parent2 = parent1.transform.parent.gameObject;
    }

    void StartAnimation() {
        gameManager.isAnimation = true;
    }

    void EndAnimation() {
        UserData.SetFlag("EndInsectAnimation", true);
        gameManager.isAnimation = false;
        // Only rooms 4, 6, 7 and 9 are handled. For room 6, for example, Room6Controller is
        // fetched from the grandparent and redrawn. Any other room number skips the redraw, but
        // the flag is still set.
        switch (UserData.nowRoomNumber) {
            case 4:
                room4Controller = parent2.GetComponent<Room4Controller>();
                room4Controller.ChangeImagesByFlag();
                break;
            case 6:
                room6Controller = parent2.GetComponent<Room6Controller>();
                room6Controller.ChangeImagesByFlag();
                break;
            case 7:
                room7Controller = parent2.GetComponent<Room7Controller>();
                room7Controller.ChangeImagesByFlag();
                break;
            case 9:
                room9Controller = parent2.GetComponent<Room9Controller>();
                room9Controller.ChangeImagesByFlag();
                break;
            default:
                break;
        } 
    }


    void ShowText() {
    }

    void HideText() {
    }

}
