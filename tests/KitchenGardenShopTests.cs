// The kitchen (room 2), the garden (room 3) and the shop (room 5), their Sink and
// Box codes, played through GameScene.
using UnityEngine;
using Xunit;

public partial class RoomTests
{
    [Fact]
    public void TableNextDoorClearsStage1AndTheSinkOpensForHoneyOnStage7()
    {
        Enter(1, 1, "");
        Play.Tap("RightButton");
        Play.Tap("ShelfTop");
        Says("ShelfTop");
        Assert.False(Play.Shown("RightButton"));
        Play.Tap("Table");
        Assert.True(Play.Shown("Clear"));

        // On stage 7 the Table is absent and the honey stays hidden until SinkDoor is opened.
        Enter(7, 2, "");
        Assert.False(Play.Shown("Table"));
        Assert.False(Play.Shown("Honey"));
        Play.Tap("SinkDoor");
        Assert.True(Play.Shown("SinkDoorOpen"));
        Play.Tap("Honey");
        Says("HoneyGet");
        Assert.True(Has(15));
        // After leaving and returning, neither the sink door nor the honey shows, so the take is
        // remembered.
        Play.Tap("TextArea");
        Play.Tap("LeftButton");
        Play.Tap("RightButton");
        Assert.False(Play.Shown("SinkDoor"));
        Assert.False(Play.Shown("Honey"));
    }

    [Fact]
    public void BlueYellowRedOpensTheSinkAndTheBowlTakesOnlyThePieItems()
    {
        Enter(13, 2, "");
        Play.Tap("SinkDoor");
        // This code has three panels, unlike the four-letter word of stage 10.
        Assert.False(Play.Shown("Panel_4"));
        Code("Panel_", 2, 1, 0);
        Play.Tap("ButtonOK");
        Says("QuestClear");
        Play.Steps("ButtonOK Honey Milk TextArea LeftButton Apple TextArea RightButton");
        // Slot 0 is never filled (Play.Steps searches from 1), so honey 15, milk 30 and apple 29
        // take slots 1 to 3.
        Assert.Equal(new[] { 0, 15, 30, 29, 0, 0 }, UserData.itemBag);

        // Use's number is a bag slot: slot 2 holds the milk, which the Bowl refuses without any
        // line.
        Use(2, "Bowl");
        Assert.False(Play.Shown("TextArea"));
        Use(3, "Bowl");
        Says("AppleUse");
        Use(1, "Bowl");
        Says("HoneyUse");
        // Used items leave zeros where they were; the milk stays in slot 2 and nothing moves down.
        Assert.Equal(new[] { 0, 0, 30, 0, 0, 0 }, UserData.itemBag);
    }

    [Fact]
    public void WarehouseKeyGivesTheStoolForTheHighCupboardAndTheCactusTheKey()
    {
        Enter(2, 1, "");
        Play.Tap("Key");
        Play.Tap("TextArea");
        Play.Tap("Door");
        Play.Tap("Flower");
        Says("Flower");
        Play.Tap("WarehouseDoor");
        // Without the key the door gives only its before line, and the Step stays hidden.
        Says("WarehouseKeyUseBefore");
        Assert.False(Play.Shown("Step"));
        Use(1, "WarehouseDoor");
        Says("WarehouseKeyUse");
        Assert.True(Play.Shown("WarehouseDoorOpen"));
        Play.Tap("Step");
        Says("StepGet");
        // The key in slot 1 is used up and the Step takes that same slot.
        Assert.Equal(new[] { 0, 2, 0, 0, 0, 0 }, UserData.itemBag);
        Play.Tap("TextArea");
        Play.Tap("HouseDoor");
        Assert.True(Play.Shown("Room1"));
        Play.Tap("RightButton");
        // Using the Step (item 2) on the shelf uses it up and clears stage 1.
        Use(1, "ShelfTop");
        Assert.False(Has(2));
        Assert.True(Play.Shown("Clear"));

        Enter(10, 11, "");
        Play.Steps("Scoop TextArea LeftButton ArrowDown LeftButton Cactus");
        Assert.False(Has(23));
        // Only using the slot 1 item on the Cactus gives key 23; slot 1 still holds 21 and the key
        // lands in slot 2.
        Use(1, "Cactus");
        Says("KeyGet_R3");
        Play.Tap("TextArea");
        Play.Tap("Cactus");
        Assert.Equal(new[] { 0, 21, 23, 0, 0, 0 }, UserData.itemBag);
        Play.Tap("DownButton");
        Assert.True(Play.Shown("Room4"));
    }

    [Fact]
    public void GrandmotherTakesBreadAndTellsOfTheSprayAndTheApron()
    {
        Enter(4, 1, "");
        Play.Tap("Door");
        Play.Tap("DownButton");
        Play.Tap("RightButton");
        Play.Tap("GrandmotherCat");
        Says("GrandmotherCat_Common");
        Use(1, "GrandmotherCat");
        Says("GrandmotherCat_BreadUse");
        // The bread (5) is used up, r5_BreadUse records it, and the next tap gives the after line.
        Assert.True(StageFlag.GetStageData("r5_BreadUse"));
        Assert.False(Has(5));
        Play.Tap("GrandmotherCat");
        Says("GrandmotherCat_BreadUseAfter");

        Enter(5, 5, "");
        Play.Tap("GrandmotherCat");
        Says("SplayGetBefore_R5");
        Play.Steps("TextArea DownButton LeftButton WarehouseDoor");
        Says("WarehouseSplayUseBefore");

        Enter(8, 5, "");
        Play.Tap("GrandmotherCat");
        Says("GrandmotherCat_ST8");
    }

    [Fact]
    public void SinkResetsOnAWrongWordAndOpensOnFourForTheMemo()
    {
        Enter(10, 2, "");
        Play.Tap("SinkDoor");
        // Letters count from A: 5 turns Panel_1 to F; a wrong word resets to A, and 5, 14, 20, 17
        // spell F, O, U, R.
        Code("Panel_", 5);
        Assert.Equal("Room2Sink_Letter_F", Sprite("Panel_1"));
        Play.Tap("ButtonOK");
        Says("QuestFailure");
        Assert.Equal("Room2Sink_Letter_A", Sprite("Panel_1"));
        Code("Panel_", 5, 14, 20, 17);
        Assert.Equal("Room2Sink_Letter_R", Sprite("Panel_4"));
        Play.Tap("ButtonOK");
        Says("QuestClear");
        Play.Tap("Panel_1", 0.1f);
        Assert.Equal("Room2Sink_Letter_F", Sprite("Panel_1"));
        Play.Tap("ButtonOK");
        // OK after the clear closes the detail view and shows SinkMemo, with no honey on stage 10.
        Assert.False(Play.Shown("Detail_Sink"));
        Assert.True(Play.Shown("SinkMemo"));
        Assert.False(Play.Shown("Honey"));
    }

    [Fact]
    public void BoxResetsOnAWrongPictureAndOpensOnTheShrimpForTheMedicine()
    {
        Enter(14, 5, "");
        Play.Tap("GrandmotherCat");
        Says("GrandmotherCat_ST14");
        Play.Tap("Box");
        // One tap steps Panel_1 from picture 1 to 2; a wrong answer puts it back to 1.
        Play.Tap("Panel_1", 0.1f);
        Assert.Equal("Room5Box_Picture_2", Sprite("Panel_1"));
        Play.Tap("ButtonOK");
        Says("QuestFailure");
        Assert.Equal("Room5Box_Picture_1", Sprite("Panel_1"));
        // Three taps from picture 1 reach the answer the box accepts.
        Times("Panel_1", 3);
        Play.Tap("ButtonOK");
        Says("QuestClear");
        Play.Tap("ButtonOK");
        Assert.True(Play.Shown("BoxOpen"));
        Play.Tap("Medicine");
        Says("MedicineGet");
        // Medicine 36 goes into the bag and leaves the box.
        Assert.True(Has(36));
        Assert.False(Play.Shown("Medicine"));
    }
}
