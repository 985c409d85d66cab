/*
 * Drives the drain close-up. Activation marks the view as a detail, hides the room arrows and
 * wires taps for the close button, the water and the key. Using item 20 on the water plays a
 * three-second tween that reveals the key, and tapping the key records it and clears the stage.
 * ChangeImagesByFlag rebuilds the final look from the itemUse20 and r9_GetKey flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using com.moogle.gameworks;

public class DetailDrainController : LayoutController
{
    GameManager gameManager;
    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        gameManager.SetArrow(string.Empty);

        ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () => { gameManager.HideDetail(); }, false);
        ClickEvent.SetOnClickEvent(roomGO["Water"], () => { ItemUseWater(); }, false);
        ClickEvent.SetOnClickEvent(roomGO["Key"], () => { ItemGetKey(); }, false);

        ChangeImagesByFlag();

        yield return null;
    }

    void ChangeImagesByFlag()
    {
        if (StageFlag.GetStageData("itemUse20"))
        {
            roomGO["Water"].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            roomGO["KeyShine"].SetActive(false);
            roomGO["Key"].SetActive(true);
            roomGO["Key"].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        // Checked after itemUse20 so that a key already taken stays hidden even though the first
        // block turned it on.
        if (StageFlag.GetStageData("r9_GetKey"))
        {
            roomGO["Key"].SetActive(false);
        }
    }

    #region stageevent

    void ItemUseWater()
    {
        if (UserData.selectedItem != 20)
        {
            gameManager.ShowTapText("Drain");
            return;
        }
        gameManager.UseItem(true);
        StageFlag.SetStageData("itemUse20", true);
        gameManager.ShowTapText("WaterUse");
        ShowWaterAnimation();
    }

    void ShowWaterAnimation()
    {
        // The key is activated first so its delayed fade, which runs from 2 to 3 seconds, ends
        // together with the water tween.
        roomGO["Key"].SetActive(true);
        SpriteRenderer waterImage = roomGO["Water"].GetComponent<SpriteRenderer>();
        SpriteRenderer keyShineImage = roomGO["KeyShine"].GetComponent<SpriteRenderer>();
        SpriteRenderer keyImage = roomGO["Key"].GetComponent<SpriteRenderer>();

        DOTween.To(
            () => waterImage.color,
            color => waterImage.color = color,
            new Color(1f, 1f, 1f, 1f),
            3f
        );
        keyShineImage.DOFade(0f, 1f);
        keyImage.DOFade(1f, 1f).SetDelay(2f);
        // Runs by name once the 3-second tweens finish and snaps every sprite to the state the
        // flags describe; renaming the method breaks this call.
        Invoke("ChangeImagesByFlag", 3f);
    }

    void ItemGetKey()
    {
        StageFlag.SetStageData("r9_GetKey", true);
        ChangeImagesByFlag();
        gameManager.StageClear();
    }
    #endregion
}
