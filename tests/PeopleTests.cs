// The people of rooms 4, 6, 7 and 12, played through GameScene.
using UnityEngine;
using Xunit;

public partial class RoomTests
{
    /// <summary>Checks the line, then each follow-up as the caption is tapped, then that it closed.</summary>
    static void Chain(string id, int follows)
    {
        // Follow-ups are named after the line: Chain("CyatoraCat_ST10", 2) expects
        // CyatoraCat_ST10_Continuation1, then _Continuation2, one TextArea tap each; with 0 it
        // checks only the line.
        Says(id);
        for (int n = 1; n <= follows; n++)
        {
            Play.Tap("TextArea");
            Says(id + "_Continuation" + n);
        }
        // One more tap must close the caption, so an unexpected extra line fails here.
        Play.Tap("TextArea");
        Assert.False(Play.Shown("TextArea"));
    }

    [Fact]
    public void StreetCatOnlyLooksAtBreadAndTellsTheStagesNews()
    {
        Enter(4, 1, "");
        Play.Steps("Door DownButton BuchiCat");
        Says("BuchiCat_common");
        // BuchiCat only comments on the bread, and item 5 stays in the bag.
        Use(1, "BuchiCat");
        Says("BuchiCat_BreadUse");
        Assert.True(Has(5));
        Enter(15, 4, "");
        Play.Tap("BuchiCat");
        Chain("BuchiCat_ST15", 1);
    }

    [Fact]
    public void ClerkCooksRoom9sOctopusAndTheMouseTakesTheTakoyakiToClearStage3()
    {
        Enter(3, 6, "");
        Play.Tap("Clerk");
        Says("Clerk_ST3");
        Play.Tap("TextArea");
        Play.Tap("LeftButton");
        Play.Tap("Octopus");
        Play.Tap("TextArea");
        Play.Tap("RightButton");
        Use(1, "Clerk", 1f);
        Says("OctopusUse");
        // The octopus (3) is used up, and the takoyaki line comes only after 1.5 s more.
        Assert.False(Has(3));
        Engine.Run(1.5f);
        Says("TakoyakiGet");
        Play.Tap("TextArea");
        Play.Tap("Clerk");
        Says("Clerk_Common");
        Play.Tap("RightButton");
        Play.Tap("Mouse");
        Says("Mouse");
        Assert.True(Has(4));
        // Giving the takoyaki (4) to the Mouse uses it up and clears stage 3.
        Use(1, "Mouse");
        Assert.False(Has(4));
        Assert.True(Play.Shown("Clear"));
    }

    [Fact]
    public void HopperFromBehindTheBenchMakesTheHoppingCatJump()
    {
        Enter(6, 7, "");
        Play.Tap("Hopping");
        Says("HoppingGet");
        Assert.False(Play.Shown("Hopping"));
        Play.Tap("TextArea");
        Play.Tap("LeftButton");
        Play.Tap("HoppingCat");
        Says("HoppingUseBefor");
        // Before the hopper is used the cat gives its before line and JumpCats stay hidden.
        Assert.False(Play.Shown("JumpCats"));
        Use(1, "HoppingCat");
        Says("HoppingUse");
        // The hopper (14) is used up and JumpCats appear.
        Assert.False(Has(14));
        Assert.True(Play.Shown("JumpCats"));
    }

    [Fact]
    public void BinCatEatsStage4sBreadChainsStage10AndGivesTheAmidaOnce()
    {
        Enter(4, 1, "");
        Play.Steps("Door DownButton ArrowPark RightButton RightButton CyatoraCat");
        Says("CyatoraCat_Common");
        // SyamuCat leaves the bread in the bag; a later plain tap on CyatoraCat takes it and sets
        // r7_BreadUse.
        Use(1, "SyamuCat");
        Says("SyamuCat_BreadUse");
        Assert.True(Has(5));
        Play.Tap("CyatoraCat");
        Says("CyatoraCat_BreadUse");
        Assert.False(Has(5));
        Assert.True(StageFlag.GetStageData("r7_BreadUse"));
        Play.Tap("CyatoraCat");
        Says("CyatoraCat_BreadUseAfter");
        Play.Tap("SyamuCat");
        Says("SyamuCat_Common");

        Enter(10, 7, "");
        Play.Tap("CyatoraCat");
        Chain("CyatoraCat_ST10", 2);

        Enter(15, 7, "");
        Play.Tap("CyatoraCat");
        Says("AmidaGet");
        // The Amida (37) is added at the first follow-up, not with the first line.
        Assert.False(Has(37));
        Play.Tap("TextArea");
        Says("AmidaGet_Continuation1");
        Assert.True(Has(37));
        Play.Tap("TextArea");
        Play.Tap("CyatoraCat");
        // A later tap gives AmidaGetAfter and no second Amida: the bag holds one 37.
        Chain("AmidaGetAfter", 0);
        Assert.Equal(new[] { 0, 37, 0, 0, 0, 0 }, UserData.itemBag);
    }

    [Fact]
    public void WineFromTheBinCatCompletesThePierCollection()
    {
        Enter(8, 7, "");
        Play.Tap("CyatoraCat");
        Play.Tap("TextArea");
        // On stage 8 the wine (17) comes with CyatoraCat's first follow-up.
        Assert.True(Has(17));
        Play.Tap("TextArea");
        Play.Tap("CyatoraCat");
        Says("CyatoraCat_Common");
        Play.Steps("RightButton RightButton ArrowDown ArrowSea ArrowRight RightButton");
        Play.Tap("WoodBox");
        Says("WoodBox_ST8");
        // The Wine stays hidden until the wine is used on WineCat; then it opens its detail view.
        Assert.False(Play.Shown("Wine"));
        Play.Tap("WineCat");
        Says("WineUseBefore");
        Use(1, "WineCat");
        Says("WineUse");
        Assert.False(Has(17));
        Play.Tap("WineCat");
        Says("WineUseAfter");
        Play.Tap("Wine");
        Assert.True(Play.Shown("Detail_Wine"));
    }

    [Fact]
    public void Stage10AirshipShowsItsCodeAndThePierCatAsksForHelp()
    {
        Enter(10, 8, "");
        Play.Tap("Binoculars");
        Play.Tap("TextArea");
        Play.Steps("LeftButton LeftButton");
        Play.Tap("Airship");
        Says("Airship");
        // The code shows only after using the slot 1 item, item 22 is kept, and the code still
        // shows after leaving and returning.
        Assert.False(Play.Shown("AirshipCode"));
        Use(1, "Airship");
        Assert.True(Play.Shown("AirshipCode"));
        Assert.True(Has(22));
        Play.Steps("LeftButton RightButton");
        Assert.True(Play.Shown("AirshipCode"));

        Play.Steps("LeftButton ArrowDown ArrowSea ArrowRight");
        // BootsCat2 is absent at first and shows after the KuroCat and WoodBox lines.
        Assert.False(Play.Shown("BootsCat2"));
        Play.Tap("RightButton");
        Play.Tap("KuroCat");
        Says("KuroCat_ST10");
        Play.Tap("WoodBox");
        Says("WoodBox_ST10");
        Play.Tap("LeftButton");
        Assert.True(Play.Shown("BootsCat2"));
    }

    [Fact]
    public void ClerkGivesTheFlourAndTheCurryCatAsksForApplePie()
    {
        Enter(13, 6, "");
        Play.Tap("Clerk");
        Chain("FlourGet", 1);
        // Flour (31) comes with the line's one follow-up; another tap gives the common line.
        Assert.True(Has(31));
        Play.Tap("Clerk");
        Says("Clerk_Common");

        Enter(13, 12, "");
        Play.Tap("PeryCat");
        Chain("PeryCat_ST13", 2);
        Play.Tap("PeryCat");
        // A second tap gives PeryCat a different stage 13 line.
        Says("PeryCat_ST13_Second");
    }

    [Fact]
    public void PierOnStages14And15TheCatsTalk()
    {
        Enter(14, 12, "");
        Play.Tap("SignBoard");
        Says("SignBoard");
        Play.Tap("PeryCat");
        Says("PeryCat_ST14Before");
        Play.Tap("PeryCat");
        Says("PeryCat_ST14After");
        // KuroCat is absent on stage 14 and PeryCat on 15.
        Assert.False(Play.Shown("KuroCat"));
        Enter(15, 12, "");
        Play.Tap("KuroCat");
        Says("KuroCat_ST15");
        Assert.False(Play.Shown("PeryCat"));
    }

    [Fact]
    public void AFullBagIsRefusedTheFlourBeforeTheClerkSpeaks()
    {
        // Five items fill slots 1 to 5, the whole bag, so the ItemMax popup shows instead of a
        // caption and itemGet31 stays unset.
        Enter(13, 6, "ItemMax", 1, 2, 3, 9, 10);
        Play.Tap("Clerk");
        Assert.True(Play.Shown("Popup_ItemMax"));
        Assert.False(Play.Shown("TextArea"));
        Assert.False(StageFlag.GetStageData("itemGet31"));
    }
}
