/*
 * Popup that, on activation, only collects its named children into the static popupGO, and
 * destroys itself when Hide is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialStageSelectController : LayoutController {

    static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();

    public void Hide() {
        Destroy(gameObject);
    }

    public override IEnumerator OnActiveLayout() {
        // get GameObject
        ObjectController.GetAllGameObject(gameObject);
        popupGO = ObjectController.ObjectGO;

        yield return null;
    }
}
