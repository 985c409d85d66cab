/*
 * Item-obtained popup. OnActiveLayout collects its children and shows the sprite and name of
 * gameManager.popItemNumber; for items marked isSynthesis, it adds a pointer-up handler on the
 * image that combines the item with the selected one. A successful combine closes the popup, swaps
 * both ingredients for the result and records it with a flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class GetItemController : LayoutController {
    static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();

    GameManager gameManager;    // disableになっているオブジェクトからはゲームマネージャー取れない
    ItemSettingBase itemData;
    ItemSetting itemSetting;

    // コンポーネント
    Image        itemImage;
    TextMeshProUGUI      itemName;
    TextMeshProUGUI      itemText;

    int          count;
    

    public void View(int _itemNumber) {
    }

    public void Hide() {
        // Closing also hides the GameManager's TextArea and clears showPopup; Destroy takes effect
        // at the end of the frame.
        gameManager.GO["TextArea"].SetActive(false);
        gameManager.showPopup = false;
        Destroy(gameObject);
    }

    public override IEnumerator OnActiveLayout() {
        // get GameObject
        ObjectController.GetAllGameObject(gameObject);
        popupGO = ObjectController.ObjectGO;

        // 取得したゲームオブジェクトからコンポーネントを取得
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        itemSetting = GameObject.Find("ItemSetting").GetComponent<ItemSetting>();

        itemImage = popupGO["Item"].GetComponent<Image>();
        itemName = popupGO["ItemName"].GetComponent<TextMeshProUGUI>();

        ChangeImage(gameManager.popItemNumber);

        yield return null;
    }

    void ChangeImage(int _itemNumber) {
        itemData = itemSetting.GetItemData(_itemNumber);

        // itemGetSP is indexed directly by item number, so the number must be a valid index into
        // it.
        itemImage.sprite = itemSetting.itemGetSP[_itemNumber];
        itemImage.SetNativeSize();

        itemName.text = itemData.itemName;
        if (itemData.isSynthesis) {
            AddClickEvent();
        }
    }
    void AddClickEvent() {
        var trigger = popupGO["Item"].AddComponent<EventTrigger>();
        trigger.triggers = new List<EventTrigger.Entry>();
        EventTrigger.Entry entry = new EventTrigger.Entry();
        // PointerUp fires when a press on the item image is released.
        entry.eventID = EventTriggerType.PointerUp;
        entry.callback.AddListener((x) => OnClickEvent());
        trigger.triggers.Add(entry);

    }

    void OnClickEvent() {
        ItemSynthesis();
    }

    void ItemSynthesis() {
        // Nothing happens unless the currently selected item is this item's partner,
        // synthesisNumber.
        if (UserData.selectedItem != itemData.synthesisNumber) {
            return;
        }

        // Because Destroy is deferred, the rest of this method still runs after Hide.
        Hide();
        gameManager.LostItem(itemData.itemNumber);
        gameManager.LostItem(itemData.synthesisNumber);
        gameManager.GetItem(itemData.completionNumber);
        UserData.SetFlag("ItemSynthesis" + itemData.completionNumber + "Get", true);

        gameManager.popItemNumber = itemData.completionNumber;
        // For example, completionNumber 28 sets flag ItemSynthesis28Get and shows
        // FishingRodSynthesis; results other than 11 and 28 show no text.
        if (itemData.completionNumber == 11) {
            //ゲームマネージャで完成時のテキストを表示させる
            gameManager.ShowTapText("TaimaSynthesis");
        } else if (itemData.completionNumber == 28) {
            gameManager.ShowTapText("FishingRodSynthesis");
        }
    }
}
