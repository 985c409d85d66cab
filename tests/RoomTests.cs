// Rooms 4 and 6 to 12, their details and animations, played through GameScene.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public partial class RoomTests
{
    /// <summary>
    /// Enters GameScene as back from the menu: the stage and room given, the stage flags set, the
    /// bag holding the items from slot 1.
    /// </summary>
    static void Enter(int stage, int room, string flags, params int[] bag)
    {
        // A null PrefsFile gives an empty save. Stage flags are cleared before the named ones are
        // set; flags splits on spaces with empty parts dropped, so "" sets none.
        Engine.PrefsFile = null;
        Engine.Reset();
        Sound.Initialize();
        StageFlag.ResetStageData();
        foreach (string flag in flags.Split(' ', StringSplitOptions.RemoveEmptyEntries)) StageFlag.SetStageData(flag, true);
        UserData.selectStage = stage;
        UserData.SetFlag("TutorialFinish", true);
        UserData.fromMenu = true;
        UserData.nowRoomNumber = room;
        // Bag item i goes to slot i + 1, so Enter(11, 12, "...", 1, 24, 19) fills slots 1 to 3.
        for (int i = 0; i < bag.Length; i++) UserData.itemBag[i + 1] = bag[i];
        SceneManager.LoadScene("GameScene");
        // One second lets the scene start before the taps begin.
        Engine.Run(1);
    }

    /// <summary>Selects the item in the bag slot, then taps the target.</summary>
    static void Use(int slot, string target, float seconds = 1.5f)
    {
        Play.Tap("Item_" + slot, 0.1f);
        // The slot tap gets 0.1 s and the target tap gets seconds, longer by default, so whatever
        // the use starts has time to play before the asserts.
        Play.Tap(target, seconds);
    }

    static void Times(string name, int taps)
    {
        for (int n = 0; n < taps; n++) Play.Tap(name, 0.1f);
    }

    /// <summary>Taps Prefix1 taps[0] times, Prefix2 taps[1] times, ...</summary>
    static void Code(string prefix, params int[] taps)
    {
        // Code("Panel_", 1, 7, 3, 5) taps Panel_1 once, Panel_2 seven times, Panel_3 three times
        // and Panel_4 five times; a 0 skips that panel.
        for (int i = 0; i < taps.Length; i++) Times(prefix + (i + 1), taps[i]);
    }

    static void Says(string id)
    {
        // Compares the shown caption with the text TapTextSetting holds for id, so the checks name
        // caption ids instead of copying their wording; the first assert gives a clear message
        // when no caption is up.
        Assert.True(Play.Shown("TextArea"), "no caption, expected " + id);
        Assert.Equal(GameObject.Find("TapTextSetting").GetComponent<TapTextSetting>().GetTapTextData(id).text, Play.Text("Text"));
    }

    /// <summary>
    /// Searches every entry of itemBag, slot 0 included.
    /// </summary>
    static bool Has(int item) { return UserData.itemBag.Contains(item); }

    /// <summary>
    /// Reads through GameObject.Find, so the object must be active; a missing one makes the call
    /// throw.
    /// </summary>
    static string Sprite(string name) { return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name; }

    /// <summary>
    /// Counts whole-line matches, so each sound or animation line is matched exactly.
    /// </summary>
    static int Played(string line) { return Engine.Log.Count(l => l == line); }

    [Fact]
    public void GodCatAnswersTheConchAndTurnsMilkIntoButter()
    {
        // Stage 13 from room 2: the walk picks up Milk and Shellfish and ends at the temple, where
        // the god cat stays hidden until slot 2 is used on the closed door; the holy sound plays
        // once.
        Enter(13, 2, "");
        Play.Steps("Milk TextArea LeftButton Door DownButton ArrowSea ArrowRight Shellfish TextArea LeftButton ArrowDown ArrowPark LeftButton");
        Assert.False(Play.Shown("GodCat"));
        Use(2, "TempleDoorClose", 3.5f);
        Assert.True(Play.Shown("TempleDoorOpen"));
        Assert.Equal(1, Played("sound: holy"));
        Says("GodCat");
        Play.Tap("TextArea");

        // Before the milk the cat only speaks. Slot 1 on the cat shakes it once and swaps item 30
        // for 33, and the cat's line changes once butter is held.
        Play.Tap("GodCat");
        Says("MilkUseBefore");
        Use(1, "GodCat", 2f);
        Assert.Equal(1, Played("animation: GodCatObject Shake"));
        Says("ButterGet");
        Assert.True(Has(33));
        Assert.False(Has(30));
        Play.Tap("TextArea");
        Play.Tap("GodCat");
        Says("ButterGetAfter");
    }

    [Fact]
    public void BossCatTakesTheToiletPaperAndClearsStage7()
    {
        // Stage 7 from room 1 with the toilet paper taken: the public toilet door half opens with
        // the Before animation, and slot 1 on the body uses up item 16, opens the door fully and
        // clears the stage.
        Enter(7, 1, "");
        Play.Steps("ToiletPaper TextArea Door DownButton ArrowPark");
        Play.Tap("PublicToiletDoorClose", 2.5f);
        Assert.True(Play.Shown("PublicToiletDoorHalfOpen"));
        Assert.Equal(1, Played("animation: BossToiletAnim Before"));
        Play.Tap("Body");
        Says("BossCat_R9");
        Use(1, "Body", 3f);
        Assert.False(Has(16));
        Assert.True(Play.Shown("PublicToiletDoorOpen"));
        Assert.True(Play.Shown("Clear"));
    }

    [Fact]
    public void TempleSprayChasesTheBadCatsOffTheTurtle()
    {
        // Panel_2*1 and Panel_3*2 tap those panels once and twice. The spray used on the bad cats
        // drives WaruCatObject to x 600 and uses up item 35, after which the turtle's face shows.
        Enter(14, 8, "");
        Play.Steps("TempleKey Panel_2*1 Panel_3*2 ButtonOK ButtonBatsu");
        Assert.True(Play.Shown("TempleDoorOpen"));
        Play.Steps("Spray TextArea RightButton ArrowDown ArrowSea ArrowRight TurtleBody1");
        Says("TurtleSprayUseBefore");
        Use(1, "WaruCatObject", 2.5f);
        Says("SprayUse_R11");
        Assert.False(Has(35));
        Assert.Equal(600f, GameObject.Find("WaruCatObject").transform.localPosition.x);
        Play.Tap("TurtleBody1");
        Says("TurtleSprayUseAfter");
        Assert.True(Play.Shown("TurtleFace1"));
    }

    [Fact]
    public void SeagullChaseFromRoom4ToTheBeachClearsStage12()
    {
        // Stage 12: the gull is tapped four times, in room 4, the park, room 6 and one room
        // further right, each tap playing a Move animation; after two more Right steps no gull
        // shows, and tapping it in room 11 clears the stage.
        Enter(12, 4, "");
        Play.Tap("Seagull");
        Assert.False(Play.Shown("SeagullObject"));
        Play.Tap("ArrowPark");
        Play.Tap("Seagull");
        Play.Tap("RightButton");
        Assert.Equal(6, UserData.nowRoomNumber);
        Play.Tap("Seagull");
        Play.Tap("RightButton");
        Play.Tap("Seagull");
        Assert.Equal(4, Played("animation: SeagullObject Move"));
        Play.Tap("RightButton");
        Play.Tap("RightButton");
        Assert.False(Play.Shown("SeagullObject"));
        Play.Tap("ArrowDown");
        Play.Tap("ArrowSea");
        Play.Tap("ArrowRight");
        Assert.Equal(11, UserData.nowRoomNumber);
        Play.Tap("Seagull");
        Assert.True(Play.Shown("ExclamationMark"));
        Assert.True(Play.Shown("Clear"));
    }

    [Fact]
    public void GateKeyOn312OpensTheGateToTheBeach()
    {
        // Stage 6 room 10: the gate key code is two taps on Button1, none on Button2 and one on
        // Button3. After solving, the key is gone and the right arrow stays hidden until GateLeft
        // is tapped again with 2 s of run time; ArrowRight then reaches the umbrella.
        Enter(6, 10, "");
        Play.Tap("GateLeft");
        Says("Gate");
        Play.Tap("KeyQuest");
        Code("Button", 2, 0, 1);
        Play.Tap("ButtonOK");
        Says("QuestClear");
        Play.Tap("ButtonBatsu");
        Assert.False(Play.Shown("GateKey"));
        Assert.False(Play.Shown("ArrowRight"));
        Play.Tap("GateLeft", 2f);
        Play.Tap("ArrowRight");
        Play.Tap("Umbrella");
        Assert.True(Play.Shown("Clear"));
    }

    [Fact]
    public void WoodBoxOpensOn1735AndGivesTheCloth()
    {
        // The wood box code taps panels 1 to 4 once, seven, three and five times; the open box
        // then gives item 18 and shows WoodBox3.
        Enter(8, 10, "");
        Play.Tap("WoodBox1");
        Code("Panel_", 1, 7, 3, 5);
        Play.Tap("ButtonOK");
        Says("QuestClear");
        Play.Tap("ButtonBatsu");
        Play.Tap("WoodBox2");
        Assert.True(Has(18));
        Assert.True(Play.Shown("WoodBox3"));
    }

    [Fact]
    public void ContainerOn5180GivesTheTankWhoseSeaWaterRaisesTheDrainKey()
    {
        // The container door takes five, one and eight taps on panels 1 to 3. The tank, item 19,
        // is used on the sea; then slot 1 used on the drain's water leaves item 20 out of the bag,
        // stops the key shining, and tapping the key clears the stage.
        Enter(9, 10, "");
        Play.Steps("DoorClose Panel_1*5 Panel_2*1 Panel_3*8 ButtonOK");
        Says("QuestClear");
        Play.Tap("ButtonBatsu");
        Assert.True(Play.Shown("DoorOpen"));
        Play.Steps("PoriTank TextArea ArrowRight 19>SeaCollider TextArea LeftButton ArrowDown ArrowPark DrainOutlet Water");
        Says("Drain");
        Use(1, "Water", 3.5f);
        Says("WaterUse");
        Assert.False(Has(20));
        Assert.False(Play.Shown("KeyShine"));
        Play.Tap("Key");
        Assert.True(Play.Shown("Clear"));
    }

    [Fact]
    public void TwoCastsThenTheLegendaryRodLandsTheFlatfish()
    {
        Enter(11, 9, "");
        // Item 24 on the sea first gives the CanGet line and leaves no fishing object; a plain Sea
        // tap then gives BootsGet. Item 26 on BootsCat1 and item 24 on the pop-up's item make the
        // combined rod, and item 28 on the sea finishes the run.
        Play.Steps("FishingRod TextArea ArrowDown ArrowSea ArrowRight RightButton 24>Sea");
        Says("CanGet");
        Assert.False(Play.Shown("FishingObject"));
        Play.Steps("TextArea Sea");
        Says("BootsGet");
        Play.Steps("TextArea LeftButton 26>BootsCat1 ~1 24>Item");
        Says("FishingRodSynthesis");
        Play.Steps("TextArea RightButton 28>Sea");
        // Over the whole run Fishing plays twice and Hirame once, with one shakin sound, and the
        // stage clears.
        Assert.Equal(2, Played("animation: FishingObject Fishing"));
        Assert.Equal(1, Played("animation: FishingObject Hirame"));
        Assert.Equal(1, Played("sound: shakin"));
        Assert.True(Play.Shown("Clear"));
    }

    [Fact]
    public void KomainuMovesOnTheEighthTapOfOneVisitOnceTheAmidaIsTaken()
    {
        // Entered straight into room 8, eight Komainu taps leave r8_KomainuOK unset.
        Enter(15, 8, "");
        Times("Komainu", 8);
        Assert.False(StageFlag.GetStageData("r8_KomainuOK"));

        Enter(15, 7, "");
        // After the CyatoraCat lines in room 7, seven taps, a trip right and back, and seven more
        // taps still move nothing, so the count does not carry across a visit. Two more taps play
        // WaruCatAnim Move once and lift Komainu to y 70, after which Spices clears the stage.
        Play.Steps("CyatoraCat TextArea TextArea RightButton");
        Times("Komainu", 7);
        Play.Tap("RightButton");
        Play.Tap("LeftButton");
        Times("Komainu", 7);
        Engine.Run(2);
        Assert.False(Play.Shown("WaruCatAnim"));
        Play.Tap("Komainu", 3f);
        Play.Tap("Komainu", 3f);
        Assert.Equal(1, Played("animation: WaruCatAnim Move"));
        Assert.Equal(70f, GameObject.Find("Komainu").transform.localPosition.y);
        Play.Tap("Spices");
        Assert.True(Play.Shown("Clear"));
    }

    [Fact]
    public void ScoopDigsThreeTimesThenTheHoleOpensTheBottleMemo()
    {
        // HoleCollider does nothing until the scoop in slot 1 is selected. Then three taps show
        // Hole1, Hole2 and Hole3 in turn with three dig sounds; Hole2 is hidden by the end and
        // item 21 is gained.
        Enter(10, 11, "");
        Play.Tap("Scoop");
        Play.Tap("TextArea");
        Play.Tap("HoleCollider");
        Assert.False(Play.Shown("Hole1"));
        Play.Tap("Item_1", 0.1f);
        foreach (string hole in new[] { "Hole1", "Hole2", "Hole3" })
        {
            Play.Tap("HoleCollider", 0.1f);
            Assert.True(Play.Shown(hole));
        }
        Assert.False(Play.Shown("Hole2"));
        Assert.Equal(3, Played("sound: Dig_in"));
        Assert.True(Has(21));
        // A fourth tap opens the bottle memo and records r11_ShowBottleMemo; closing it leaves
        // Hole3 showing.
        Play.Tap("HoleCollider");
        Assert.True(Play.Shown("Detail_BottleMemo"));
        Assert.True(StageFlag.GetStageData("r11_ShowBottleMemo"));
        Play.Tap("ButtonBatsu");
        Assert.True(Play.Shown("Hole3"));
    }

    [Fact]
    public void TempleResetsOnAWrongAnswerAndTakesTheRightOneOnce()
    {
        Enter(14, 8, "");
        // Each tap steps Panel_1 from Cat_1 to Cat_2. A wrong OK fails and sets the panel back to
        // Cat_1; then no tap on Panel_1, one on Panel_2 and two on Panel_3 is right. After that,
        // panel taps no longer change the sprite and OK closes the temple detail.
        Play.Tap("TempleKey");
        Play.Tap("Panel_1", 0.1f);
        Assert.Equal("Room8Temple_Cat_2", Sprite("Panel_1"));
        Play.Tap("ButtonOK");
        Says("QuestFailure");
        Assert.Equal("Room8Temple_Cat_1", Sprite("Panel_1"));
        Code("Panel_", 0, 1, 2);
        Play.Tap("ButtonOK");
        Says("QuestClear");
        Play.Tap("Panel_1", 0.1f);
        Assert.Equal("Room8Temple_Cat_1", Sprite("Panel_1"));
        Play.Tap("ButtonOK");
        Assert.False(Play.Shown("Detail_Temple"));
    }

    [Fact]
    public void PierCastsOnlyWithARodTheTankStaysAndTheThirdCastCatchesNothing()
    {
        // With itemGet25 and itemGet26 set, the bag holds 1, 24 and 19. Item 1 on the sea starts
        // no cast, the tank gives TankUse_R12, and the rod gives NonFish with nothing caught; the
        // bag ends unchanged, with slot 0 empty.
        Enter(11, 12, "itemGet25 itemGet26", 1, 24, 19);
        Play.Tap("Sea");
        Use(1, "Sea");
        Assert.Equal(0, Played("animation: FishingObject Fishing"));
        Use(3, "Sea");
        Says("TankUse_R12");
        Use(2, "Sea");
        Says("NonFish");
        Assert.False(Play.Shown("FishingObject"));
        Assert.Equal(new[] { 0, 1, 24, 19, 0, 0 }, UserData.itemBag);
    }

    [Fact]
    public void PictureFadesInOverThirtySecondsFromClearEachTimeItOpens()
    {
        // Shrimp2's alpha rises with the time the picture stays open: partway after 15 s, back
        // near 0 when the picture is reopened, and full after 30 s more.
        Enter(14, 12, "");
        Play.Tap("Picture", 15f);
        Assert.InRange(GameObject.Find("Shrimp2").GetComponent<SpriteRenderer>().color.a, 0.3f, 0.9f);
        Play.Tap("ButtonBatsu");
        Play.Tap("Picture", 1f);
        Assert.InRange(GameObject.Find("Shrimp2").GetComponent<SpriteRenderer>().color.a, 0f, 0.1f);
        Engine.Run(30f);
        Assert.Equal(1f, GameObject.Find("Shrimp2").GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void SeagullWaitsInRoom7OnlyAfterRoom4AndTheBeachNeedsAllFourTaps()
    {
        // The gull waits in room 7 only with r4_OnClickSeagull set, and stage 11 shows none in
        // room 4. With only the room 4, 6 and 7 flags set, room 11 shows no SearchSeagull.
        Enter(12, 7, "");
        Assert.False(Play.Shown("SeagullObject"));
        Enter(12, 7, "r4_OnClickSeagull");
        Assert.True(Play.Shown("SeagullObject"));
        Enter(11, 4, "");
        Assert.False(Play.Shown("SeagullObject"));
        Enter(12, 11, "r4_OnClickSeagull r6_OnClickSeagull r7_OnClickSeagull");
        Assert.False(Play.Shown("SearchSeagull"));
    }
}
