/*
 * Runs the room-exploration game screen: on activation it indexes the CanvasUI objects by name,
 * then restores or resets the current room and the item bag kept in UserData, and loads the room
 * prefab. Rooms and detail close-ups are swapped by destroying a container's children and
 * instantiating a Resources prefab inside a BlackOutController fade. Item pickups, selection and
 * loss edit UserData.itemBag and then redraw the bag icons, while popups and tap-text bubbles
 * appear over the room. The navigation buttons share the same guard flags and a 0.7 s press
 * cooldown that Update counts down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityEngine.Analytics;

public class GameManager : LayoutController {

    #region 変数宣言

    /// <summary>
    /// Container for the current room prefab; ChangeRoom empties it before the next room is loaded.
    /// </summary>
    public GameObject room;
    /// <summary>
    /// Container for a detail close-up; ShowDetail and HideDetail empty it.
    /// </summary>
    public GameObject detail;
    /// <summary>
    /// Parent for popup prefabs; HidePopup destroys all of its children.
    /// </summary>
    public GameObject popup;
    /// <summary>
    /// Indexed by bag slot 1 to maxItemCount, so the array needs at least six entries; entry 0
    /// never gets a listener.
    /// </summary>
    public Button[] itemButton;
    public ItemSetting itemSetting;
    public TapTextSetting tapTextSetting;
    public TapTextSettingBase tapTextData;
    /// <summary>
    /// Name-to-object map taken from ObjectController in OnActiveLayout; lookups such as "Text",
    /// "TextArea" or "Item_3" assume objects with those names exist under CanvasUI.
    /// </summary>
    public Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
    private TextMeshProUGUI tapTM;

    /// <summary>
    /// Only read here: while true, bag taps and the navigation buttons are ignored.
    /// </summary>
    public bool isAnimation = false;
    /// <summary>
    /// Set by OpenPopup and StageClear and cleared by HidePopup; the navigation buttons do nothing
    /// while it is true.
    /// </summary>
    public bool showPopup = false;

    /// <summary>
    /// Seconds left on the press cooldown; Update counts it down while isPushReload is true and
    /// restores 0.7 once it drops below zero.
    /// </summary>
    private float pastTime = 0.7f;

    /// <summary>
    /// Counts filled bag slots for the ItemMax stage flag; it is rebuilt from the bag restored on
    /// return from the menu.
    /// </summary>
    private int itemCount = 0;
    /// <summary>
    /// Bag slots are numbered 1 to maxItemCount, so UserData.itemBag must have at least
    /// maxItemCount + 1 entries.
    /// </summary>
    private int maxItemCount = 5;
    /// <summary>
    /// Item number for the Popup_GetItem popup; set on pickup and when an already selected item is
    /// tapped again.
    /// </summary>
    public int popItemNumber;
    /// <summary>
    /// Static, so it is shared by every instance and outlives a scene change; each navigation
    /// button sets it and Update clears it after the cooldown.
    /// </summary>
    public static bool isPushReload = false;
    /// <summary>
    /// While true, OpenPopup returns at once; GetItem clears it after every pickup, so setting it
    /// hides the popup of the next pickup only.
    /// </summary>
    public bool notShowPopup = false;
    /// <summary>
    /// Id of the first bubble of a tap-text chain; continuation ids are built from it.
    /// </summary>
    private string baseId;
    /// <summary>
    /// Index of the current continuation bubble; only reset to 0 when a chain ends.
    /// </summary>
    private int tapTextCount;

    #endregion 変数宣言

    /// <summary>
    /// Order matters here: GO must be filled before tapTM and the bag images use it, and FirstRoom
    /// must settle the room number and bag before SetRoom and SetItemBagImage read them.
    /// </summary>
    public override IEnumerator OnActiveLayout() {
        UserData.SetFlag("GameStart", true);

        Sound.StopAllSound();
        Sound.PlayBGM("game");

        ObjectController.GetAllGameObject(GameObject.Find("CanvasUI"));
        GO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();

        tapTM = GO["Text"].GetComponent<TextMeshProUGUI>();

        // Wires bag buttons 1 to 5 so that each click passes its own slot number to
        // OnClickItemBag.
        for (int i = 1; i <= maxItemCount; i++) {
            this.AddButtonEvent(itemButton[i], i);
        }

        if (UserData.GetFlag("TutorialFinish") == false) {
            this.OpenPopupTutorial();
        }

        // showPopup is forced false whatever opened above; OpenPopupTutorial does not change it.
        showPopup = false;

        FirstRoom();
        SetRoom();
        SetItemBagImage();

        // The counter is raised by each return from the menu (MenuManager.OnClickButtonBack); once
        // it reaches GameAdManager.InstCounter an interstitial is shown and the count restarts at
        // 0, e.g. with InstCounter 3 the third return shows one.
        if (UserData.GetInt("showHintCount") >= GameAdManager.InstCounter) {
            GameAdManager.Instance.ShowInterstitial();
            UserData.SetInt("showHintCount", 0);
        }

        GameAdManager.Instance.ShowBanner();

        yield return null;
    }

    /// <summary>
    /// Runs each frame: first the navigation cooldown, then a one-shot check of the pause flag.
    /// </summary>
    void Update() {
        if (isPushReload) {
            pastTime -= Time.deltaTime;

            // E.g. at 60 fps about 42 frames pass before the 0.7 s falls below zero and the
            // buttons accept input again.
            if (pastTime < 0) {
                pastTime = 0.7f;
                isPushReload = false;
            }
        }

        // When "pause" has been set, an interstitial is shown once PausedCount reaches 2 and the
        // count restarts; the flag is then cleared so this runs once per pause.
        if (UserData.GetFlag("pause")) {
            if (UserData.GetInt("PausedCount") >= 2) {
                GameAdManager.Instance.ShowInterstitial();
                UserData.SetInt("PausedCount", 0);
            }

            UserData.SetFlag("pause", false);
        }
    }

    /// <summary>
    /// On return from the menu it keeps the saved room, bag and stage flags and recomputes
    /// itemCount from the non-zero bag entries; otherwise it starts a new run in room 1 with an
    /// empty bag and reset stage data. fromMenu is cleared so a later entry counts as new.
    /// </summary>
    void FirstRoom() {
        if (UserData.fromMenu) {
            UserData.fromMenu = false;
            itemCount = UserData.itemBag.Count(item => item != 0);

        } else {
            UserData.nowRoomNumber = 1;
            this.ResetItem();
            StageFlag.ResetStageData();
        }
    }

    #region 部屋を変更するメソッド

    /// <summary>
    /// Loads the prefab for the current room number, e.g. room 3 gives "Prefabs/Room3/Room3", and
    /// parents it under room with worldPositionStays false so it keeps its own local layout.
    /// </summary>
    void SetRoom() {
        GameObject ins = Instantiate(Resources.Load("Prefabs/Room" + UserData.nowRoomNumber + "/Room" + UserData.nowRoomNumber)) as GameObject;
        ins.transform.SetParent(room.transform, false);
    }

    /// <summary>
    /// The old room is destroyed and the new one built inside the fade-out callback, so the swap
    /// happens while the screen is black; FromBlack is only called once the new room exists.
    /// </summary>
    public void ChangeRoom(int _roomNumber) {
        BlackOutController.ToBlack(delegate () {
            for (int i = room.transform.childCount - 1; i >= 0; i--) {
                Transform child = room.transform.GetChild(i);
                Destroy(child.gameObject);
            }

            UserData.nowRoomNumber = _roomNumber;
            SetRoom();

            BlackOutController.FromBlack();
        });
    }

    /// <summary>
    /// The prefab path uses the current room, e.g. room 2 with "Box" gives
    /// "Prefabs/Room2/Detail_Box"; UserData.isDetail is not set here.
    /// </summary>
    public void ShowDetail(string _detailName) {
        BlackOutController.ToBlack(delegate () {
            for (int i = detail.transform.childCount - 1; i >= 0; i--) {
                Transform child = detail.transform.GetChild(i);
                Destroy(child.gameObject);
            }

            GameObject ins = Instantiate(Resources.Load("Prefabs/Room" + UserData.nowRoomNumber + "/Detail_" + _detailName)) as GameObject;
            ins.transform.SetParent(detail.transform, false);

            BlackOutController.FromBlack();
        });
    }

    /// <summary>
    /// Clears the close-up at once without a fade, then reloads the current room through
    /// ChangeRoom, clears isDetail and closes any open bubble.
    /// </summary>
    public void HideDetail() {
        for (int i = detail.transform.childCount - 1; i >= 0; i--) {
            Transform child = detail.transform.GetChild(i);
            Destroy(child.gameObject);
        }

        this.ChangeRoom(UserData.nowRoomNumber);
        UserData.isDetail = false;
        this.HideTapText();
    }
    #endregion

    #region 矢印

    /// <summary>
    /// Outside a detail view, the code picks which of the left, right and down buttons show: L, R
    /// and LR for the sides, BL and BR add down, B is down only, A all three, N none; any other
    /// code, including the default empty string, leaves them as they were. In a detail view every
    /// code but N shows the down button only.
    /// </summary>
    public void SetArrow(string _arrow = "") {
        if (UserData.isDetail == false) {
            switch (_arrow) {
                case "L":
                    GO["LeftButton"].SetActive(true);
                    GO["RightButton"].SetActive(false);
                    GO["DownButton"].SetActive(false);
                    break;

                case "R":
                    GO["LeftButton"].SetActive(false);
                    GO["RightButton"].SetActive(true);
                    GO["DownButton"].SetActive(false);
                    break;

                case "LR":
                    GO["LeftButton"].SetActive(true);
                    GO["RightButton"].SetActive(true);
                    GO["DownButton"].SetActive(false);
                    break;

                case "BL":
                    GO["LeftButton"].SetActive(true);
                    GO["RightButton"].SetActive(false);
                    GO["DownButton"].SetActive(true);
                    break;

                case "BR":
                    GO["LeftButton"].SetActive(false);
                    GO["RightButton"].SetActive(true);
                    GO["DownButton"].SetActive(true);
                    break;

                case "A":
                    GO["LeftButton"].SetActive(true);
                    GO["RightButton"].SetActive(true);
                    GO["DownButton"].SetActive(true);
                    break;

                case "B":
                    GO["LeftButton"].SetActive(false);
                    GO["RightButton"].SetActive(false);
                    GO["DownButton"].SetActive(true);
                    break;

                case "N":
                    GO["LeftButton"].SetActive(false);
                    GO["RightButton"].SetActive(false);
                    GO["DownButton"].SetActive(false);
                    break;
            }

        } else {
            switch (_arrow) {
                case "N":
                    GO["LeftButton"].SetActive(false);
                    GO["RightButton"].SetActive(false);
                    GO["DownButton"].SetActive(false);
                    break;

                default:
                    GO["LeftButton"].SetActive(false);
                    GO["RightButton"].SetActive(false);
                    GO["DownButton"].SetActive(true);
                    break;

            }
        }

        // The ArrowButton object is shown in every case, even when N hides all three arrows.
        GO["ArrowButton"].SetActive(true);
    }

    #endregion

    #region 所持アイテムに関するメソッド

    /// <summary>
    /// Stores the item in the first empty slot from 1 to 5, counts it, opens the pickup popup and
    /// redraws the bag. With a full bag nothing is stored and no popup opens, though popItemNumber
    /// is still set. E.g. with four items held, picking item 17 fills slot 5, itemCount becomes 5
    /// and ItemMax is set.
    /// </summary>
    public void GetItem(int _itemNumber) {
        this.popItemNumber = _itemNumber;

        for (int i = 1; i <= maxItemCount; i++) {
            if (UserData.itemBag[i] == 0) {
                UserData.itemBag[i] = _itemNumber;
                itemCount++;
                this.OpenPopup();
                this.SetItemBagImage();
                break;
            }
        }

        notShowPopup = false;

        if (itemCount == maxItemCount) {
            StageFlag.SetStageData("ItemMax", true);
        }
    }

    /// <summary>
    /// Same slot search as GetItem but silent: no popup, no popItemNumber and no ItemMax check.
    /// </summary>
    public void GetItemBeginning(int _itemNumber) {
        for (int i = 1; i <= maxItemCount; i++) {
            if (UserData.itemBag[i] == 0) {
                UserData.itemBag[i] = _itemNumber;
                itemCount++;
                this.SetItemBagImage();
                break;
            }
        }
    }

    /// <summary>
    /// Unlike OpenPopup, this leaves showPopup unchanged.
    /// </summary>
    public void IsItemMax() {
        GameObject ins = Instantiate(Resources.Load("Prefabs/Popup/Popup_ItemMax")) as GameObject;
        ins.transform.SetParent(popup.transform, false);
    }

    /// <summary>
    /// Does nothing with no item selected. With lostItem true, the first slot holding the selected
    /// item is emptied, and ItemMax and the selection are cleared even if no slot matched; with
    /// false it only redraws the bag.
    /// </summary>
    public void UseItem(bool lostItem = false) {
        if (UserData.selectedItem == 0) {
            return;
        }

        for (int i = 1; i <= maxItemCount; i++) {
            if (UserData.selectedItem == UserData.itemBag[i] && lostItem == true) {
                UserData.itemBag[i] = 0;
                itemCount--;
                break;
            }
        }

        if (lostItem == true) {
            StageFlag.SetStageData("ItemMax", false);
            UserData.selectedItem = 0;
        }

        this.SetItemBagImage();
    }

    /// <summary>
    /// Empties only the first slot holding itemNumber, and ItemMax drops only on a match, but the
    /// selection is always cleared.
    /// </summary>
    public void LostItem(int itemNumber) {
        for (int i = 1; i <= maxItemCount; i++) {
            if (itemNumber == UserData.itemBag[i]) {
                UserData.itemBag[i] = 0;
                itemCount--;
                StageFlag.SetStageData("ItemMax", false);
                break;
            }
        }

        UserData.selectedItem = 0;
        this.SetItemBagImage();
    }

    /// <summary>
    /// itemCount is not touched here; on a new run it is still at its initial 0.
    /// </summary>
    public void ResetItem() {
        for (int i = 1; i <= maxItemCount; i++) {
            UserData.itemBag[i] = 0;
        }
    }

    /// <summary>
    /// An empty slot hides its icon and selection frame; a filled one takes the sprite at
    /// itemSP[item number], so every item number in the bag must be a valid index there. The frame
    /// shows only when the slot's item equals UserData.selectedItem.
    /// </summary>
    private void SetItemBagImage() {
        for (int i = 1; i <= maxItemCount; i++) {
            if (UserData.itemBag[i] == 0) {
                GO["Item_" + i].SetActive(false);
                GO["ItemSelect_" + i].SetActive(false);
            } else {
                GO["Item_" + i].GetComponent<Image>().sprite = itemSetting.itemSP[UserData.itemBag[i]];
                GO["Item_" + i].GetComponent<Image>().SetNativeSize();
                GO["Item_" + i].SetActive(true);

                if (UserData.itemBag[i] == UserData.selectedItem) {
                    GO["ItemSelect_" + i].SetActive(true);
                } else {
                    GO["ItemSelect_" + i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// The lambda captures the parameter, so each button keeps its own slot number.
    /// </summary>
    private void AddButtonEvent(Button _button, int _buttonNumber) {
        _button.onClick.AddListener(() => {
            this.OnClickItemBag(_buttonNumber);
        });
    }

    /// <summary>
    /// The first tap on an item selects it; a second tap on the selected item opens the pickup
    /// popup for it. Empty slots and taps during an animation are ignored.
    /// </summary>
    private void OnClickItemBag(int _buttonNumber) {
        if (isAnimation) {
            return;
        }
        if (UserData.itemBag[_buttonNumber] == 0) {
            return;
        }

        if (UserData.itemBag[_buttonNumber] == UserData.selectedItem) {
            this.popItemNumber = UserData.selectedItem;
            this.OpenPopup();

        } else {
            UserData.selectedItem = UserData.itemBag[_buttonNumber];
        }
        this.SetItemBagImage();
    }

    #endregion

    #region ポップアップ関連

    /// <summary>
    /// Existing popups are cleared first, so only this one stays on screen.
    /// </summary>
    public void OpenPopup() {
        if (notShowPopup) {
            return;
        }

        this.HidePopup();

        GameObject ins = Instantiate(Resources.Load("Prefabs/Popup/Popup_GetItem")) as GameObject;
        ins.transform.SetParent(popup.transform, false);

        showPopup = true;
    }

    public void OpenPopupTutorial() {
        GameObject ins = Instantiate(Resources.Load("Prefabs/Popup/Popup_Tutorial1")) as GameObject;
        ins.transform.SetParent(popup.transform, false);
    }

    /// <summary>
    /// Sets showPopup so navigation stops, but leaves any other open popup in place.
    /// </summary>
    public void StageClear() {
        GameObject ins = Instantiate(Resources.Load("Prefabs/Clear")) as GameObject;
        ins.transform.SetParent(popup.transform, false);

        showPopup = true;
    }

    /// <summary>
    /// Also called by HideTapText and OnClickDownButton to close whatever popup is open.
    /// </summary>
    public void HidePopup() {
        for (int i = popup.transform.childCount - 1; i >= 0; i--) {
            Transform child = popup.transform.GetChild(i);
            Destroy(child.gameObject);
        }

        showPopup = false;
    }

    #endregion

    #region 吹き出しに関するメソッド

    /// <summary>
    /// Remembers the id as the base of a chain. Empty text leaves the bubble as it was and an empty
    /// se plays nothing; tapTextCount is not reset here.
    /// </summary>
    public void ShowTapText(string _textId) {
        this.tapTextData = tapTextSetting.GetTapTextData(_textId);
        this.baseId = _textId;

        if (tapTextData.text != string.Empty) {
            tapTM.text = tapTextData.text;
            GO["TextArea"].SetActive(true);
        }

        if (tapTextData.se != string.Empty) {
            Sound.PlaySE(tapTextData.se);
        }
    }

    /// <summary>
    /// Does nothing while the bubble is hidden. E.g. after "FlourGet", closing with continuation
    /// true raises the count to 1 and ChangeTapText loads "FlourGet_Continuation1"; a bubble
    /// without continuation resets the count and hides the area.
    /// </summary>
    public void HideTapText() {
        if (!GO["TextArea"].activeSelf) {
            return;
        }

        this.HidePopup();

        if (tapTextData.continuation) {
            this.tapTextCount++;
            this.ChangeTapText(baseId);

        } else {
            this.tapTextCount = 0;
            GO["TextArea"].SetActive(false);
        }
    }

    /// <summary>
    /// The id is the base plus "_Continuation" plus the count. Three fixed ids also hand over an
    /// item and set its flag, e.g. "WineGet_Continuation1" gives item 17 and sets itemGet17.
    /// </summary>
    public void ChangeTapText(string _baseId) {
        string id = _baseId + "_Continuation" + this.tapTextCount;

        tapTextData = tapTextSetting.GetTapTextData(id);

        if (tapTextData.text != string.Empty) {
            this.tapTM.text = tapTextData.text;
        }

        if (tapTextData.se != string.Empty) {
            Sound.PlaySE(tapTextData.se);
        }

        if (id == "FlourGet_Continuation1") {
            GetItem(31);
            StageFlag.SetStageData("itemGet31", true);

        } else if (id == "WineGet_Continuation1") {
            GetItem(17);
            StageFlag.SetStageData("itemGet17", true);

        } else if (id == "AmidaGet_Continuation1") {
            GetItem(37);
            StageFlag.SetStageData("itemGet37", true);
        }
    }

    #endregion

    #region ボタンが押された時

    /// <summary>
    /// Guards shared by all four navigation buttons: ignored while a popup is open, during the
    /// cooldown, an animation or a fade; passing starts the cooldown.
    /// </summary>
    public void OnClickMenuButton() {
        if (showPopup) {
            return;
        }
        if (isPushReload) {
            return;
        }
        if (isAnimation) {
            return;
        }
        if (BlackOutController.isBlackOuting) {
            return;
        }

        isPushReload = true;
        Sound.PlaySE("pyoko");
        LayoutController.ChangeScene("MenuScene");
    }

    /// <summary>
    /// Rooms 6 to 9 form a loop: left from 6 goes to 9, from any other room the number drops by
    /// one, e.g. 7 to 6, then 6 to 9.
    /// </summary>
    public void OnClickLeftButton() {
        if (showPopup) {
            return;
        }
        if (isPushReload) {
            return;
        }
        if (isAnimation) {
            return;
        }
        if (BlackOutController.isBlackOuting) {
            return;
        }

        isPushReload = true;
        Sound.PlaySE("pyoko");

        if (UserData.nowRoomNumber == 6) {
            UserData.nowRoomNumber = 9;
        } else {
            UserData.nowRoomNumber--;
        }

        this.ChangeRoom(UserData.nowRoomNumber);
    }

    /// <summary>
    /// Mirror of the left button: right from 9 goes to 6, otherwise the number rises by one, e.g. 8
    /// to 9, then 9 to 6.
    /// </summary>
    public void OnClickRightButton() {
        if (showPopup) {
            return;
        }
        if (isPushReload) {
            return;
        }
        if (isAnimation) {
            return;
        }
        if (BlackOutController.isBlackOuting) {
            return;
        }

        isPushReload = true;
        Sound.PlaySE("pyoko");

        if (UserData.nowRoomNumber == 9) {
            UserData.nowRoomNumber = 6;
        } else {
            UserData.nowRoomNumber++;
        }

        this.ChangeRoom(UserData.nowRoomNumber);
    }

    /// <summary>
    /// In a detail view, leaves it (HideDetail reloads the room) and closes popups. Otherwise rooms
    /// 3 and 5 both lead down to room 4, and any other room simply reloads itself.
    /// </summary>
    public void OnClickDownButton() {
        if (showPopup) {
            return;
        }
        if (isPushReload) {
            return;
        }
        if (isAnimation) {
            return;
        }
        if (BlackOutController.isBlackOuting) {
            return;
        }

        isPushReload = true;
        Sound.PlaySE("pyoko");

        if (UserData.isDetail) {
            this.HideDetail();
            this.HidePopup();

        } else {
            if (UserData.nowRoomNumber == 3) {
                UserData.nowRoomNumber = 4;
            }
            if (UserData.nowRoomNumber == 5) {
                UserData.nowRoomNumber = 4;
            }
            this.ChangeRoom(UserData.nowRoomNumber);
        }
    }

    #endregion
}
