// A new save played by taps alone, each stage as its answer text says, through to the
// ending and its finish buttons.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Plays one long fact that drives the game from the boot scene through all fifteen stages and the
/// ending, checking the saved progress after each stage.
/// </summary>
public class WalkThroughTests
{
    /// <summary>The taps that clear each stage from its first view of room 1 (see Play.Steps).</summary>
    static readonly string[] Stages =
    {
        "",
        "RightButton Table",
        "Key TextArea Door 1>WarehouseDoor TextArea Step TextArea HouseDoor RightButton 2>ShelfTop",
        "Door DownButton ArrowPark RightButton Clerk TextArea LeftButton Octopus TextArea RightButton 3>Clerk ~1 TextArea"
            + " RightButton 4>Mouse",
        "Glue TextArea Door DownButton RightButton 5>GrandmotherCat TextArea DownButton ArrowPark RightButton RightButton"
            + " 6>CyatoraCat TextArea RightButton Taima1 9>Item TextArea 11>BlackCat1 TextArea 7>BlackCat2 TextArea"
            + " RightButton ArrowDown ArrowSea 8>Body ~1",
        "PiggyBank1 TextArea PiggyBank2 Panel_1*2 Panel_2*1 Panel_3*3 ButtonOK Coin TextArea ButtonBatsu Door DownButton"
            + " RightButton 12>GrandmotherCat ~1 TextArea DownButton LeftButton 13>WarehouseDoor",
        "Door DownButton ArrowPark RightButton RightButton Hopping TextArea LeftButton 14>HoppingCat TextArea LeftButton"
            + " ArrowDown ArrowSea KeyQuest Button1*2 Button3*1 ButtonOK ButtonBatsu GateLeft ~1 ArrowRight Umbrella",
        "RightButton SinkDoor Honey TextArea LeftButton ToiletPaper TextArea Door DownButton ArrowPark LeftButton"
            + " 15>TreeHoleCollider TextArea Honey ButtonBatsu RightButton ArrowDown LeftButton HouseDoor ShelfDoor1"
            + " Panel_2*3 Panel_3*2 Panel_4*1 ButtonOK ButtonBatsu Door DownButton ArrowPark PublicToiletDoorClose ~1"
            + " 16>Body ~2",
        "Door DownButton ArrowPark RightButton RightButton CyatoraCat TextArea TextArea RightButton RightButton ArrowDown"
            + " ArrowSea ArrowRight RightButton 17>WineCat TextArea Wine ButtonBatsu LeftButton LeftButton WoodBox1"
            + " Panel_1*1 Panel_2*7 Panel_3*3 Panel_4*5 ButtonOK ButtonBatsu WoodBox2 TextArea ArrowDown RightButton"
            + " 18>GrandmotherCat",
        "Door DownButton ArrowSea DoorClose Panel_1*5 Panel_2*1 Panel_3*8 ButtonOK ButtonBatsu PoriTank TextArea"
            + " ArrowRight 19>SeaCollider TextArea LeftButton ArrowDown ArrowPark DrainOutlet 20>Water ~2 Key",
        "Door DownButton ArrowSea ArrowRight RightButton KuroCat TextArea LeftButton Scoop TextArea 21>HoleCollider*3"
            + " HoleCollider ButtonBatsu LeftButton ArrowDown ArrowPark LeftButton Binoculars TextArea LeftButton"
            + " LeftButton 22>Airship LeftButton ArrowDown LeftButton HouseDoor RightButton SinkDoor Panel_1*5 Panel_2*14"
            + " Panel_3*20 Panel_4*17 ButtonOK ButtonOK LeftButton Door 21>Cactus TextArea DownButton ArrowSea ArrowRight"
            + " RightButton 23>KuroCat",
        "Door DownButton ArrowPark FishingRod TextArea ArrowDown ArrowSea ArrowRight RightButton 24>Sea TextArea Sea"
            + " TextArea LeftButton 26>BootsCat1 ~1 24>Item TextArea RightButton 28>Sea",
        "Door DownButton Seagull ArrowPark Seagull RightButton Seagull RightButton Seagull RightButton RightButton"
            + " ArrowDown ArrowSea ArrowRight Seagull",
        "Apple TextArea RightButton SinkDoor Panel_1*2 Panel_2*1 ButtonOK ButtonOK Honey TextArea Milk TextArea"
            + " LeftButton Door DownButton ArrowPark RightButton Clerk TextArea TextArea LeftButton ArrowDown ArrowSea"
            + " ArrowRight Shellfish TextArea LeftButton ArrowDown ArrowPark LeftButton 32>TempleDoorClose ~2 TextArea"
            + " 30>GodCat ~1 TextArea RightButton ArrowDown LeftButton HouseDoor RightButton 29>Bowl TextArea 15>Bowl"
            + " TextArea 31>Bowl TextArea 33>Bowl ~1 TextArea LeftButton Door DownButton ArrowSea ArrowRight"
            + " RightButton 34>PeryCat",
        "Door DownButton ArrowPark LeftButton TempleKey Panel_2*1 Panel_3*2 ButtonOK ButtonBatsu Spray TextArea"
            + " RightButton ArrowDown ArrowSea ArrowRight 35>WaruCatObject ~1 RightButton Picture ButtonBatsu LeftButton"
            + " LeftButton ArrowDown RightButton Box Panel_1*3 ButtonOK ButtonOK Medicine TextArea DownButton ArrowSea"
            + " ArrowRight 36>TurtleBody1 ~1 TurtleBody1",
        "Door DownButton ArrowPark RightButton RightButton CyatoraCat TextArea TextArea RightButton Komainu*8 ~3 Spices",
    };

    /// <summary>Taps Next through the manga, clear and story screens until the rooms load.</summary>
    static void NextToTheRooms()
    {
        // Taps Next until the scene is GameScene, and taps nothing if the rooms are already
        // loaded. The counter caps this at 20 taps, so a screen that never advances fails with its
        // scene name instead of looping forever.
        for (int n = 0; Engine.SceneName != "GameScene"; n++)
        {
            Assert.True(n < 20, "stuck in " + Engine.SceneName);
            Play.Tap("ButtonNext");
        }
    }

    /// <summary>
    /// The stages depend on each other's progress, so they run as one fact in order rather than as
    /// separate tests.
    /// </summary>
    [Fact]
    public void ANewGameClearsEveryStageInOrderToTheEnding()
    {
        // The prefs file is cleared before the reset so the run starts from the new save the test
        // name calls for.
        Engine.PrefsFile = null;
        Engine.Reset();
        SceneManager.LoadScene("Boot");
        // Runs two seconds of the boot scene before the start button is tapped.
        Engine.Run(2f);
        Play.Tap("ButtonStart");
        NextToTheRooms();
        // The tutorial is cleared before stage 1, so the loop's first check expects selectStage to
        // be 1.
        Play.Steps("Tutorial1 Tutorial2");
        for (int stage = 1; stage <= 15; stage++)
        {
            // Each stage string is played only once the game has moved to that stage. Stages[0] is
            // empty and never played, because the loop starts at 1.
            Assert.Equal(stage, UserData.selectStage);
            Play.Steps(Stages[stage]);
            // A stage's taps must end with the Clear screen up, or the failure names the stage.
            Assert.True(Play.Shown("Clear"), "stage " + stage + " not cleared");
            Play.Steps("~2 ButtonClear");
            // After stage 15 the game goes to the ending rather than back to the rooms, so the
            // clear text, latest-stage and room checks are skipped.
            if (stage == 15) break;
            // The clear text is looked up by the stage just played, so stage 3 checks
            // stageSetting[3].clear.
            Assert.Equal(StageSetting.stageSetting[stage].clear, Play.Text("ClearText"));
            // Clearing stage 1 must store 2 as the latest stage number, and that matches the next
            // pass's selectStage check.
            Assert.Equal(stage + 1, UserData.GetInt("LatestStageNumber"));
            NextToTheRooms();
        }

        Assert.True(Play.Shown("Ending"));
        // Pages 2 to 8 take seven taps on Next, each passing 0.6 as its second argument.
        for (int page = 2; page <= 8; page++) Play.Tap("ButtonNext", 0.6f);
        // Right after the last page, neither Next nor the finish mark is shown yet.
        Assert.False(Play.Shown("ButtonNext") || Play.Shown("FinishMark"));
        // The finish mark and the other-app button only appear after two more seconds have run.
        Engine.Run(2f);
        Assert.True(Play.Shown("FinishMark") && Play.Shown("ButtonOtherApp"));
        Assert.Contains("sound: Owari", Engine.Log);
        // The review button is checked through the engine log, which must record the store URL
        // that URL.GetStoreURL returns.
        Play.Tap("ButtonReview");
        Assert.Contains("open url: " + URL.GetStoreURL(), Engine.Log);

        // A new game from the title after the ending plays the opening again.
        Play.Steps("ButtonTitle ButtonStart ButtonYes");
        Assert.True(Play.Shown("Opening"));
    }
}
