// The room scene, its bag, captions, pop-ups and room 1 with its bank and shelf codes, played
// through GameScene by taps.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RoomSceneTests
{
    /// <summary>Starts over clean on a stage; set more state before Load.</summary>
    static void Setup(int stage, bool tutorialDone = true)
    {
        Engine.Reset();
        Sound.Initialize();
        UserData.selectStage = stage;
        // TutorialFinish is true by default, so the tutorial pop-up stays shut;
        // TutorialOnceAndTheClearPopup passes false and gets Tutorial1 on load.
        UserData.SetFlag("TutorialFinish", tutorialDone);
    }

    /// <summary>
    /// Loads GameScene from whatever UserData holds, then runs one second of engine time so the
    /// scene's start-up is done before the GameManager is found by object name. It resets nothing,
    /// so a second call mid-test reloads with the current stage, room and bag, as the stage 2
    /// reload and the second tutorial load do.
    /// </summary>
    static GameManager Load()
    {
        SceneManager.LoadScene("GameScene");
        Engine.Run(1f);
        return GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    static GameManager Enter(int stage)
    {
        // A fresh start on a stage with nothing else set.
        Setup(stage);
        return Load();
    }

    /// <summary>As the menu's Back leaves it: the saved room and bag.</summary>
    static GameManager Restore(int stage, int room, params int[] bag)
    {
        Setup(stage);
        // fromMenu makes the scene resume at nowRoomNumber with the bag as stored, rather than
        // starting the stage over.
        UserData.fromMenu = true;
        UserData.nowRoomNumber = room;
        // Slot 0 of itemBag is skipped and the items go in from index 1, so Restore(2, 1, 1)
        // leaves item 1 in the first bag slot.
        bag.CopyTo(UserData.itemBag, 1);
        return Load();
    }

    /// <summary>
    /// Lists the bag slots after index 0, with 0 for an empty slot: "5,6,7,8,0" means items 5 to 8
    /// fill the first four slots and the fifth is free.
    /// </summary>
    static string Bag() { return string.Join(",", UserData.itemBag.Skip(1)); }

    static string Arrows()
    {
        // Gives one letter for each visible navigation button, in the order L, R, B, with B
        // standing for DownButton; a detail view with only Down gives "B", and no buttons give "".
        return (Play.Shown("LeftButton") ? "L" : "") + (Play.Shown("RightButton") ? "R" : "") + (Play.Shown("DownButton") ? "B" : "");
    }

    static void Taps(string name, int count)
    {
        // Each tap runs 0.1 s of engine time, so count taps in a row on one panel step its value
        // count times, as the bank and shelf codes need.
        for (int i = 0; i < count; i++) Play.Tap(name, 0.1f);
    }

    static string Sprite(string name)
    {
        // Reads the last active object with the name rather than GameObject.Find, so that among
        // several objects called Panel_1 or Memo the active one is read; it throws when none
        // matches.
        return Engine.Objects.Last(o => o.name == name && o.activeInHierarchy).GetComponent<SpriteRenderer>().sprite.name;
    }

    /// <summary>
    /// Local x is where the shelf doors slide: 0 when shut, -150 or 150 when open in the room 1
    /// checks.
    /// </summary>
    static float X(string name) { return GameObject.Find(name).transform.localPosition.x; }

    [Fact]
    public void RoomsArrowsDetailsAndMenu()
    {
        // Room 1 offers only Right and room 2 only Left; room 4 is reached from room 1 through
        // Door and then Down, and its HouseDoor leads back to room 1.
        Enter(5);
        Assert.True(Play.Shown("Room1"));
        Assert.Equal("R", Arrows());
        Play.Tap("RightButton");
        Assert.True(Play.Shown("Room2"));
        Assert.False(Play.Shown("Room1"));
        Assert.Equal("L", Arrows());
        Play.Tap("LeftButton");
        Play.Tap("Door");
        Play.Tap("DownButton");
        Assert.True(Play.Shown("Room4"));
        Assert.Equal("LR", Arrows());
        Play.Tap("LeftButton");
        Play.Tap("HouseDoor");
        Assert.True(Play.Shown("Room1"));

        // PiggyBank1 only shows a caption, which TextArea dismisses; PiggyBank2 opens the bank
        // detail, where Down is the only arrow and takes the view back to room 1 with its Right
        // arrow.
        Play.Tap("PiggyBank1");
        Play.Tap("TextArea");
        Play.Tap("PiggyBank2");
        Assert.True(Play.Shown("Detail_Bank"));
        Assert.Equal("B", Arrows());
        Play.Tap("DownButton");
        Assert.False(Play.Shown("Detail_Bank"));
        Assert.True(Play.Shown("Room1"));
        Assert.Equal("R", Arrows());

        // The menu is a scene of its own, so MenuButton leaves GameScene.
        Play.Tap("MenuButton");
        Assert.Equal("MenuScene", Engine.SceneName);
    }

    [Fact]
    public void BagFillsSelectsAndSurvivesTheMenu()
    {
        // Stage 4 starts with items 5 to 8 in the bag and no pop-up, so the glue (item 9) fills
        // the last free slot.
        Enter(4);
        Assert.Equal("5,6,7,8,0", Bag());
        Assert.False(Play.Shown("Popup_GetItem"));
        Play.Tap("Glue");
        Assert.Equal("5,6,7,8,9", Bag());
        Assert.True(Play.Shown("Popup_GetItem"));
        Play.Tap("TextArea");
        Assert.False(Play.Shown("Popup_GetItem"));

        // With all slots full the apple is refused: the bag-full pop-up opens, the apple stays in
        // the room, and ButtonClose shuts the pop-up.
        Play.Tap("Apple");
        Assert.True(Play.Shown("Popup_ItemMax"));
        Assert.True(Play.Shown("Apple"));
        Play.Tap("ButtonClose");
        Assert.False(Play.Shown("Popup_ItemMax"));

        // A first tap on a bag slot selects its item (slot 2 holds item 6) and marks it; a second
        // tap on the selected slot shows its name, and Background closes that view.
        Play.Tap("Item_2");
        Assert.Equal(6, UserData.selectedItem);
        Assert.True(Play.Shown("ItemSelect_2"));
        Assert.False(Play.Shown("Popup_GetItem"));
        Play.Tap("Item_2");
        Assert.Equal("面包", Play.Text("ItemName"));
        Play.Tap("Background");
        Assert.False(Play.Shown("Popup_GetItem"));

        // After a menu trip from room 2, Back restores that room and the full bag.
        Play.Tap("RightButton");
        Play.Tap("MenuButton");
        Play.Tap("ButtonBack");
        Assert.Equal("GameScene", Engine.SceneName);
        Assert.True(Play.Shown("Room2"));
        Assert.True(Play.Shown("Item_5"));
        Assert.Equal("5,6,7,8,9", Bag());

        // Setting another stage and loading again starts it in room 1 with an empty bag, whatever
        // the menu trip left; the key tapped there goes in as item 1.
        UserData.selectStage = 2;
        Load();
        Assert.True(Play.Shown("Room1"));
        Assert.Equal("0,0,0,0,0", Bag());
        Assert.False(Play.Shown("Item_1"));
        Play.Tap("Key");
        Assert.Equal("1,0,0,0,0", Bag());
    }

    [Fact]
    public void GetItemPopupShowsAndCombines()
    {
        // The get-item pop-up names the item and shows its ItemGet sprite; tapping the picture
        // inside it leaves the bag unchanged.
        Enter(4);
        Play.Tap("Glue");
        Assert.Equal("胶水", Play.Text("ItemName"));
        Assert.Equal("ItemGet_9", GameObject.Find("Item").GetComponent<Image>().sprite.name);
        Play.Tap("Item");
        Assert.Equal("5,6,7,8,9", Bag());

        // In Steps a token N>Name uses item N on Name. This walk uses item 5 on GrandmotherCat and
        // ends at Taima1, leaving item 10 in slot 1 in place of item 5.
        Play.Steps("TextArea Door DownButton RightButton 5>GrandmotherCat TextArea DownButton ArrowPark LeftButton Taima1");
        Assert.Equal("10,6,7,8,9", Bag());
        // Using item 9 on the item shown in the get-item pop-up combines it with item 10: item 11
        // takes slot 1, the glue's slot 5 empties, and ItemSynthesis11Get is saved.
        Play.Steps("9>Item");
        Assert.Equal("11,6,7,8,0", Bag());
        Assert.Equal("神社的东西", Play.Text("ItemName"));
        Assert.Equal("得到了神社的物品！", Play.Text("Text"));
        Assert.True(UserData.GetFlag("ItemSynthesis11Get"));
    }

    [Fact]
    public void CaptionsCloseThePopupAndChain()
    {
        GameManager game = Enter(2);
        // One TextArea tap clears both the caption and the get-item pop-up that the key opened;
        // the item_get sound is logged.
        Play.Tap("Key");
        Assert.Equal("得到了钥匙！", Play.Text("Text"));
        Assert.Contains("sound: item_get", Engine.Log);
        Assert.True(Play.Shown("Popup_GetItem"));
        Play.Tap("TextArea");
        Assert.False(Play.Shown("TextArea"));
        Assert.False(Play.Shown("Popup_GetItem"));

        // no room in this code shows the flour line: it is started as a room would
        game.ShowTapText("FlourGet");
        Assert.Equal("你想要一些小麦粉？可以啊！给！", Play.Text("Text"));
        // FlourGet is a chain: this tap moves on to a second caption, which adds item 31 after the
        // key and sets the stage flag itemGet31; the next tap closes both the caption and the
        // pop-up.
        Play.Tap("TextArea");
        Assert.Equal("得到了小麦粉！", Play.Text("Text"));
        Assert.Equal("1,31,0,0,0", Bag());
        Assert.True(StageFlag.GetStageData("itemGet31"));
        Assert.True(Play.Shown("Popup_GetItem"));
        Play.Tap("TextArea");
        Assert.False(Play.Shown("TextArea"));
        Assert.False(Play.Shown("Popup_GetItem"));
    }

    [Fact]
    public void TutorialOnceAndTheClearPopup()
    {
        // With the tutorial unfinished, the first load shows the two-page tutorial; finishing it
        // is kept, so the second Load shows no tutorial pop-up.
        Setup(1, false);
        Load();
        Play.Tap("Tutorial1");
        Assert.True(Play.Shown("Tutorial2"));
        Play.Tap("Tutorial2");
        Assert.False(Play.Shown("Popup_Tutorial1"));
        Load();
        Assert.False(Play.Shown("Popup_Tutorial1"));

        // Table in room 2 clears stage 1, but the clear button does nothing 0.1 s in; after 2 s
        // more it leads to ClearScene.
        Play.Steps("RightButton Table");
        Play.Tap("ButtonClear", 0.1f);
        Assert.Equal("GameScene", Engine.SceneName);
        Engine.Run(2f);
        Play.Tap("ButtonClear");
        Assert.Equal("ClearScene", Engine.SceneName);
    }

    [Fact]
    public void Room1AcrossTheStages()
    {
        // In stage 1 the Door and ToiletPaper only speak, nothing enters the bag, and no Key is
        // shown.
        Enter(1);
        Play.Tap("Door");
        Assert.Equal("现在外面没有事情要做", Play.Text("Text"));
        Play.Tap("TextArea");
        Play.Tap("ToiletPaper");
        Assert.Equal("手纸", Play.Text("Text"));
        Play.Tap("TextArea");
        Assert.Equal("0,0,0,0,0", Bag());
        Assert.False(Play.Shown("Key"));

        // Door 1 opens to -150, and a tap on door 2 then brings door 1 back to 0 without opening
        // door 2. With door 2 open at 150, a tap on door 1 leaves door 1 at 0 and door 2 open.
        Play.Tap("ShelfDoor1");
        Assert.Equal(-150f, X("ShelfDoor1"));
        Play.Tap("ShelfDoor2");
        Assert.Equal(0f, X("ShelfDoor1"));
        Assert.Equal(0f, X("ShelfDoor2"));
        Play.Tap("ShelfDoor2");
        Play.Tap("ShelfDoor1");
        Assert.Equal(150f, X("ShelfDoor2"));
        Assert.Equal(0f, X("ShelfDoor1"));

        // In stage 7 the memo opens only after the basket has moved up to y 50, and ButtonBatsu
        // shuts the memo detail.
        Enter(7);
        Play.Tap("Memo");
        Assert.False(Play.Shown("Detail_Memo"));
        Play.Tap("Basket");
        Assert.Equal(50f, GameObject.Find("Basket").transform.localPosition.y);
        Play.Tap("Memo");
        Assert.Equal("Room1Memo_Memo", Sprite("Memo"));
        Play.Tap("ButtonBatsu");
        Assert.False(Play.Shown("Detail_Memo"));
        // Here the toilet paper and the apple are taken as items 16 and 29 and vanish from the
        // room, and the Door leads to room 3 instead of speaking.
        Play.Tap("ToiletPaper");
        Play.Tap("TextArea");
        Play.Tap("Apple");
        Play.Tap("TextArea");
        Assert.Equal("16,29,0,0,0", Bag());
        Assert.False(Play.Shown("ToiletPaper"));
        Assert.False(Play.Shown("Apple"));
        Play.Tap("Door");
        Assert.True(Play.Shown("Room3"));
    }

    [Fact]
    public void BankCodeOpensForTheCoin()
    {
        Enter(5);
        // The first piggy bank tap only speaks. The second opens the code panels, where a wrong
        // code fails and sets the panels back, so Panel_1 shows Number_0 again after its two taps.
        Play.Tap("PiggyBank1");
        Assert.Equal("小猪储钱罐", Play.Text("Text"));
        Assert.True(Play.Shown("PiggyBankObject"));
        Play.Tap("TextArea");
        Play.Tap("PiggyBank2");
        Taps("Panel_1", 2);
        Play.Tap("ButtonOK");
        Assert.Equal("失败喵", Play.Text("Text"));
        Assert.Equal("Number_0", Sprite("Panel_1"));
        Play.Tap("TextArea");

        // Two, one and three taps on panels 1 to 3 make the right code: the bank shows open, and a
        // later panel tap leaves Panel_1 at Number_2.
        Taps("Panel_1", 2);
        Taps("Panel_2", 1);
        Taps("Panel_3", 3);
        Play.Tap("ButtonOK");
        Assert.Equal("正确喵", Play.Text("Text"));
        Assert.True(Play.Shown("OpenObject"));
        Assert.False(Play.Shown("CloseObject"));
        Play.Tap("Panel_1");
        Assert.Equal("Number_2", Sprite("Panel_1"));
        Play.Tap("TextArea");
        // The coin comes out as item 12; after that, OK closes the detail, and the room's bank
        // shows neither the quest nor a second coin.
        Play.Tap("Coin");
        Assert.Equal("12,0,0,0,0", Bag());
        Play.Tap("TextArea");
        Play.Tap("ButtonOK");
        Assert.False(Play.Shown("Detail_Bank"));
        Play.Tap("PiggyBank1");
        Assert.True(Play.Shown("PiggyBankObject"));
        Assert.False(Play.Shown("Quest"));
        Assert.False(Play.Shown("Coin2"));
    }

    [Fact]
    public void ShelfCodeClearsTheShelfQuest()
    {
        // While stage 7 shows the shelf quest, ShelfDoor1 opens the shelf code instead of sliding,
        // and OK on the untouched panels fails.
        Enter(7);
        Assert.True(Play.Shown("ShelfQuest"));
        Play.Tap("ShelfDoor1");
        Play.Tap("ButtonOK");
        Assert.Equal("失败喵", Play.Text("Text"));
        Play.Tap("TextArea");
        // Three, two and one taps on panels 2 to 4 are the answer; Panel_2's plate sprite after
        // its three taps is checked on the way.
        Taps("Panel_2", 3);
        Taps("Panel_3", 2);
        Taps("Panel_4", 1);
        Assert.Equal("Room1Shelf_Plate_2_4", Sprite("Panel_2"));
        Play.Tap("ButtonOK");
        Assert.Equal("正确喵", Play.Text("Text"));
        Play.Tap("TextArea");
        // Solving hides the quest, so the next ShelfDoor1 tap slides the door to -150 as in stage
        // 1.
        Play.Tap("ButtonBatsu");
        Assert.False(Play.Shown("Detail_Shelf"));
        Assert.False(Play.Shown("ShelfQuest"));
        Play.Tap("ShelfDoor1");
        Assert.False(Play.Shown("Detail_Shelf"));
        Assert.Equal(-150f, X("ShelfDoor1"));
    }

    [Fact]
    public void BagCountFollowsTheRealBag()
    {
        // four items kept over a menu trip: the fifth fills the bag, the next opens bag-full
        Enter(4);
        Play.Tap("MenuButton");
        Play.Tap("ButtonBack");
        Play.Tap("Glue");
        Play.Tap("TextArea");
        Play.Tap("Apple");
        Assert.True(Play.Shown("Popup_ItemMax"));
        Assert.True(Play.Shown("Apple"));

        // using an item the bag does not hold frees no slot
        GameManager game = Enter(4);
        // Item 1 is not in stage 4's bag, so UseItem(true) here must leave the count alone: the
        // glue still fills the fifth slot and the apple is refused.
        UserData.selectedItem = 1;
        game.UseItem(true);
        Play.Tap("Glue");
        Play.Tap("TextArea");
        Play.Tap("Apple");
        Assert.True(Play.Shown("Popup_ItemMax"));
        Assert.Equal("5,6,7,8,9", Bag());
    }

    [Fact]
    public void TapsAreRefusedWhileLockedPoppedUpAnimatingOrFading()
    {
        GameManager game = Enter(2);
        // Only 0.65 s after RightButton, the first LeftButton is refused and the room stays 2; the
        // next LeftButton goes through to room 1.
        Play.Tap("RightButton", 0.65f);
        Play.Tap("LeftButton");
        Assert.Equal(2, UserData.nowRoomNumber);
        Play.Tap("LeftButton");
        Assert.Equal(1, UserData.nowRoomNumber);

        game = Enter(2);
        // While the key's get-item pop-up is open, the room arrows and MenuButton are refused.
        Play.Tap("Key");
        Play.Tap("RightButton");
        Play.Tap("MenuButton");
        Assert.True(Play.Shown("Room1"));
        Assert.Equal("GameScene", Engine.SceneName);
        Play.Tap("Background");
        // Setting isAnimation by hand blocks both room moves and bag selection.
        game.isAnimation = true;
        Play.Tap("RightButton");
        Play.Tap("Item_1");
        Assert.True(Play.Shown("Room1"));
        Assert.Equal(0, UserData.selectedItem);
        game.isAnimation = false;

        // The bank detail, opened with 0.1 s of run time, refuses RightButton: the detail stays
        // and the room is still 1.
        Enter(5);
        Play.Tap("PiggyBank1");
        Play.Tap("TextArea");
        Play.Tap("PiggyBank2", 0.1f);
        Play.Tap("RightButton");
        Assert.True(Play.Shown("Detail_Bank"));
        Assert.Equal(1, UserData.nowRoomNumber);

        // the clear pop-up locks the bag while it plays
        game = Restore(2, 1, 1);
        // Restore holds item 1 in slot 1. A slot tap 0.5 s into the clear pop-up selects nothing,
        // while after 2 s more the same tap selects item 1.
        game.StageClear();
        Engine.Run(0.5f);
        Play.Tap("Item_1", 0.1f);
        Assert.Equal(0, UserData.selectedItem);
        Engine.Run(2f);
        Play.Tap("Item_1");
        Assert.Equal(1, UserData.selectedItem);
    }

    [Fact]
    public void RoomsSixToNineLoopAndDownLeadsToFourFromThreeAndFive()
    {
        // From room 6, Left goes to room 9 and Right from 9 goes back to 6, closing the loop of
        // rooms 6 to 9.
        Restore(2, 6);
        Play.Tap("LeftButton");
        Assert.True(Play.Shown("Room9"));
        Play.Tap("RightButton");
        Assert.True(Play.Shown("Room6"));

        foreach (int room in new[] { 3, 5 })
        {
            // Both room 3 and room 5 lead Down to room 4.
            Restore(2, room);
            Play.Tap("DownButton");
            Assert.True(Play.Shown("Room4"));
        }
        // room 2 shows no Down button; its handler reloads the same room
        Restore(2, 2).OnClickDownButton();
        // 1.5 s lets the reload of room 2 finish before it is checked.
        Engine.Run(1.5f);
        Assert.True(Play.Shown("Room2"));
    }

    [Fact]
    public void InterstitialAfterMenuReturnsAndTwoPauses()
    {
        Setup(2);
        // An Initializer object is started before GameScene loads, and the interstitial checks
        // below run with it in place.
        new GameObject("Initializer").AddComponent<Initializer>();
        Engine.Run(0.1f);
        Load();
        // No ad appears before any of the trips, so the first InstCounter - 1 trips show none; the
        // trip numbered InstCounter shows exactly one interstitial, after which showHintCount
        // reads 0.
        for (int i = 1; i <= GameAdManager.InstCounter; i++)
        {
            Assert.DoesNotContain("ad: interstitial", Engine.Log);
            Play.Tap("MenuButton");
            Play.Tap("ButtonBack");
        }
        Assert.Single(Engine.Log, "ad: interstitial");
        Assert.Equal(0, UserData.GetInt("showHintCount"));

        // The first pause, with 0.5 s of run time, adds no ad; the second pause adds the second
        // interstitial.
        Engine.Pause();
        Engine.Run(0.5f);
        Assert.Single(Engine.Log, "ad: interstitial");
        Engine.Pause();
        Engine.Run(0.5f);
        Assert.Equal(2, Engine.Log.Count(l => l == "ad: interstitial"));
    }
}
