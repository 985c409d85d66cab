// Boot, title, manga, story, stage select, menu, video, hint, clear and the
// pop-ups, played through the scene lists of example/Scenes.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    /// <summary>Starts over with an empty save, before the statics of a test are set.</summary>
    static void Fresh()
    {
        // A null PrefsFile gives an empty save. Unlike Boot, Fresh loads no scene, so a test sets
        // statics and save values first and then calls Load.
        Engine.PrefsFile = null;
        Engine.Reset();
        Sound.Initialize();
    }

    /// <summary>Starts over from the boot scene (its ad object carries VideoScript).</summary>
    static void Boot()
    {
        // Sound.Initialize is not called here; the boot scene's own objects are relied on, and
        // BootOpensTitleAfterSetup checks for a Sound object.
        Engine.PrefsFile = null;
        Engine.Reset();
        SceneManager.LoadScene("Boot");
        Engine.Run(1f);
    }

    static void Load(string scene, float seconds = 1f)
    {
        // Runs seconds of engine time after the load, one by default; the review check waits 2.5
        // s.
        SceneManager.LoadScene(scene);
        Engine.Run(seconds);
    }

    static int Count(string line)
    {
        return Engine.Log.Count(l => l == line);
    }

    static float X(string name)
    {
        return GameObject.Find(name).transform.localPosition.x;
    }

    static string Sprite(string name)
    {
        Image image = GameObject.Find(name).GetComponent<Image>();
        // Returns null when the Image has no sprite, so a check on an empty image reads null
        // instead of throwing.
        return image.sprite == null ? null : image.sprite.name;
    }

    static StageSettingBase Stage(int stage)
    {
        // stageSetting is indexed by stage number, so Stage(3) gives stage 3's request, hint,
        // answer and clear texts.
        return StageSetting.stageSetting[stage];
    }

    [Fact]
    public void BootOpensTitleAfterSetup()
    {
        // Boot ends in TitleScene with the play count at 1, the Sound object kept and BootManager
        // gone.
        Boot();
        Assert.Equal("TitleScene", Engine.SceneName);
        Assert.Equal(1, UserData.GetPlayCount());
        Assert.True(Play.Shown("Sound"));
        Assert.False(Play.Shown("BootManager"));
    }

    [Fact]
    public void TitleStartsTheOpeningOrAsksBeforeErasing()
    {
        // Start here goes straight to the opening manga.
        Play.Scene("TitleScene");
        Play.Tap("ButtonStart");
        Assert.Equal("MangaScene", Engine.SceneName);
        Assert.True(Play.Shown("Opening"));

        // With a play count, a latest stage of 5 and a GameScene visit, Start asks first: No stays
        // on the title, while Yes resets LatestStageNumber to 0 and opens the opening.
        Fresh();
        UserData.SetInt("PlayCount", 1);
        UserData.SetInt("LatestStageNumber", 5);
        Load("GameScene");
        Load("TitleScene");
        Play.Tap("ButtonStart");
        Play.Tap("ButtonNo");
        Assert.Equal("TitleScene", Engine.SceneName);
        Assert.False(Play.Shown("Popup_Continue"));
        Play.Tap("ButtonStart");
        Play.Tap("ButtonYes");
        Assert.Equal("MangaScene", Engine.SceneName);
        Assert.True(Play.Shown("Opening"));
        Assert.Equal(0, UserData.GetInt("LatestStageNumber"));

        // An erased save still opens stage 1 from stage select.
        Load("TitleScene");
        Play.Tap("ButtonContinue");
        Assert.Equal("StageSelectScene", Engine.SceneName);
        Play.Tap("Stage_1");
        Assert.Equal("StoryScene", Engine.SceneName);
    }

    [Fact]
    public void ReviewOpensOnEveryThirdPlayUntilOptedOut()
    {
        Fresh();
        // Counts 3 and 6 show the review pop-up and 4 does not; 9 shows none because ButtonNotShow
        // was pressed at 6. ButtonReview at 3 opens the store URL and closes the pop-up.
        foreach (int count in new[] { 4, 3, 6, 9 })
        {
            UserData.SetInt("PlayCount", count);
            Load("TitleScene", 2.5f);
            Assert.Equal(count != 4 && count != 9, Play.Shown("Popup_Review"));
            if (count == 3)
            {
                Play.Tap("ButtonReview");
                Assert.Contains("open url: " + URL.GetStoreURL(), Engine.Log);
                Assert.False(Play.Shown("Popup_Review"));
            }
            if (count == 6) Play.Tap("ButtonNotShow");
        }
        Assert.True(UserData.IsGetNoReviewPopup());
    }

    [Fact]
    public void OpeningMangaPagesThenStory()
    {
        Fresh();
        // ButtonReturn is hidden on the first page, and each Next moves Opening 1000 left: two
        // give -2000 and Return gives -1000 back. From there the page at -3000 is the last, and
        // the Next after it opens StoryScene.
        UserData.selectStage = 1;
        Load("MangaScene");
        Play.Tap("ButtonSynopsis");
        Assert.True(Play.Shown("Popup_Synopsis"));
        Play.Tap("ButtonClose");
        Assert.False(Play.Shown("Popup_Synopsis"));
        Assert.False(Play.Shown("ButtonReturn"));
        Play.Tap("ButtonNext");
        Play.Tap("ButtonNext");
        Assert.Equal(-2000f, X("Opening"));
        Play.Tap("ButtonReturn");
        Assert.Equal(-1000f, X("Opening"));
        Play.Tap("ButtonNext");
        Play.Tap("ButtonNext");
        Assert.Equal("MangaScene", Engine.SceneName);
        Play.Tap("ButtonNext");
        Assert.Equal("StoryScene", Engine.SceneName);
    }

    [Fact]
    public void StageStripUsesItsAtlas()
    {
        Fresh();
        // For stage 5 the Stage strip shows, its second image being StageManga_5_2, and two Nexts
        // reach the story.
        UserData.selectStage = 5;
        Load("MangaScene");
        Assert.True(Play.Shown("Stage"));
        Assert.Equal("StageManga_5_2", GameObject.Find("StageManga_2").GetComponent<SpriteRenderer>().sprite.name);
        Play.Tap("ButtonNext");
        Play.Tap("ButtonNext");
        Assert.Equal("StoryScene", Engine.SceneName);
    }

    [Fact]
    public void StoryShowsTheLatestStagesLinesThenTheRooms()
    {
        Fresh();
        UserData.selectStage = 0;
        UserData.SetInt("LatestStageNumber", 2);
        Load("StoryScene");
        Play.Tap("ButtonHowTo");
        Play.Tap("Tutorial1");
        Assert.True(Play.Shown("Tutorial2"));
        Play.Tap("Tutorial2");
        Assert.False(Play.Shown("Popup_TutorialStory"));
        for (int line = 1; line <= 3; line++)
        {
            Assert.Equal(StorySetting.storySetting[2][line], Play.Text("StoryText"));
            Assert.Equal(StorySetting.faceSetting[2][line], Sprite("Face"));
            Play.Tap("ButtonNext");
        }
        Assert.Equal("GameScene", Engine.SceneName);
    }

    [Fact]
    public void StageSelectPagesAndLocksPastTheLatest()
    {
        Fresh();
        // With a latest stage of 7 and six stages to a page, page 1 ends at 6 unlocked. Page 2
        // starts at 7 with stage 8 locked, so tapping it stays put, and page 3 ends at 15 with no
        // fourth tile and no Next.
        UserData.SetInt("LatestStageNumber", 7);
        Load("StageSelectScene");
        Assert.Equal(Stage(6).request, Play.Text("Request_6"));
        Assert.False(Play.Shown("Lock_6") || Play.Shown("ButtonReturn"));
        Play.Tap("ButtonNext");
        Assert.Equal("7", Play.Text("Number_1"));
        Assert.True(Play.Shown("Lock_2") && !Play.Shown("Lock_1"));
        Play.Tap("Stage_2");
        Assert.Equal("StageSelectScene", Engine.SceneName);
        Play.Tap("ButtonNext");
        Assert.Equal("15", Play.Text("Number_3"));
        Assert.False(Play.Shown("Stage_4") || Play.Shown("ButtonNext"));
        Play.Tap("ButtonHowTo");
        Play.Tap("ButtonClose");
        Assert.False(Play.Shown("Popup_TutorialStageSelect"));
        // Return and then Stage_1 on page 2 pick stage 7 and open its story with isOldStage set;
        // Back from stage select goes to the title.
        Play.Tap("ButtonReturn");
        Play.Tap("Stage_1");
        Assert.Equal("StoryScene", Engine.SceneName);
        Assert.Equal(7, UserData.selectStage);
        Assert.True(UserData.isOldStage);
        Load("StageSelectScene");
        Play.Tap("ButtonBack");
        Assert.Equal("TitleScene", Engine.SceneName);
    }

    [Fact]
    public void MenuShowsTheRequestAndItsButtonsWork()
    {
        Fresh();
        // The menu shows stage 3's request and number, the share and other-app buttons log their
        // calls, and HowTo opens the tutorial pop-up.
        UserData.selectStage = 3;
        UserData.SetInt("LatestStageNumber", 4);
        UserData.nowRoomNumber = 2;
        Load("MenuScene");
        Assert.Equal(Stage(3).request, Play.Text("Title"));
        Assert.Equal("3", Play.Text("Number"));
        Play.Tap("ButtonTwitter");
        Assert.Contains("share:  " + URL.GetStoreURL(), Engine.Log);
        Play.Tap("ButtonOtherApp");
        Assert.Contains("open url: " + URL.OtherAppURL(), Engine.Log);
        Play.Tap("ButtonHowTo");
        Assert.True(Play.Shown("Popup_Tutorial1"));
        Load("MenuScene");
        // Back returns to room 2 and adds one to showHintCount; Top opens the story of the latest
        // stage, 4.
        Play.Tap("ButtonBack");
        Assert.Equal("GameScene", Engine.SceneName);
        Assert.Equal(1, UserData.GetInt("showHintCount"));
        Assert.True(Play.Shown("Room2"));
        Load("MenuScene");
        Play.Tap("ButtonStageSelect");
        Assert.Equal("StageSelectScene", Engine.SceneName);
        Load("MenuScene");
        Play.Tap("ButtonTop");
        Assert.Equal("StoryScene", Engine.SceneName);
        Assert.Equal(4, UserData.selectStage);
    }

    [Fact]
    public void AnswerWaitsForTheHintAndEachAsksForAVideoOnce()
    {
        Fresh();
        UserData.selectStage = 3;
        Load("MenuScene");
        // Before the hint is seen, the answer button opens nothing; the hint button's video prompt
        // is shut with ButtonClose.
        Play.Tap("ButtonShowAnswer");
        Assert.False(Play.Shown("Popup_ShowMovie"));
        Play.Tap("ButtonShowHint");
        Play.Tap("ButtonClose");
        Assert.False(Play.Shown("Popup_ShowMovie"));

        // After a HintScene visit the hint button shows MenuListBaseAfter, and the answer button
        // turns white and now asks for a video, setting isAnswer.
        Load("HintScene");
        Load("MenuScene");
        Assert.Equal("MenuListBaseAfter", Sprite("ButtonShowHint"));
        Assert.Equal("MenuListBaseWhite", Sprite("ButtonShowAnswer"));
        Play.Tap("ButtonShowAnswer");
        Assert.True(Play.Shown("Popup_ShowMovie"));
        Assert.True(UserData.isAnswer);

        // Once the answer has been opened in HintScene, both buttons go straight to HintScene
        // without a video, and the hint button clears isAnswer.
        Load("HintScene");
        Play.Tap("ButtonAnswer");
        Load("MenuScene");
        Assert.Equal("MenuListBaseAfter", Sprite("ButtonShowAnswer"));
        Play.Tap("ButtonShowAnswer");
        Assert.Equal("HintScene", Engine.SceneName);
        Load("MenuScene");
        Play.Tap("ButtonShowHint");
        Assert.Equal("HintScene", Engine.SceneName);
        Assert.False(UserData.isAnswer);
    }

    [Fact]
    public void WatchedVideoOpensTheHintAndRestartsTheMusic()
    {
        // Boot is used so the ad object with VideoScript exists. Show plays the rewarded video and
        // then opens the hint, swapping the manga music for the game music, which is logged after
        // the video.
        Boot();
        UserData.selectStage = 3;
        Load("MenuScene");
        Sound.PlayBGM("manga");
        Play.Tap("ButtonShowHint");
        Play.Tap("ButtonShow");
        Assert.Equal("HintScene", Engine.SceneName);
        Assert.Equal(Stage(3).hint, Play.Text("HintText"));
        Assert.False(Play.Shown("BGM_manga"));
        Assert.True(Play.Shown("BGM_game"));
        Assert.True(Engine.Log.IndexOf("ad: rewarded video") < Engine.Log.LastIndexOf("sound: game"));
    }

    [Fact]
    public void HintShowsHintOrAnswerAndCountsEachOnce()
    {
        // Opening the hint and then the answer sets HintOpen4 and AnswerOpen4, and across the
        // reload each analytics line is logged only once.
        Fresh();
        UserData.selectStage = 4;
        Load("HintScene");
        Assert.Equal(Stage(4).hint, Play.Text("HintText"));
        Assert.True(UserData.GetFlag("HintOpen4"));
        Play.Tap("ButtonAnswer");
        Assert.Equal(Stage(4).answer, Play.Text("AnswerText"));
        Assert.False(Play.Shown("HintText"));
        Assert.True(UserData.GetFlag("AnswerOpen4"));
        Play.Tap("ButtonHint");
        Load("HintScene");
        Assert.Equal(1, Count("analytics: ShowHint4"));
        Assert.Equal(1, Count("analytics: ShowAnswer4"));
        Play.Tap("ButtonBack");
        Assert.Equal("MenuScene", Engine.SceneName);
    }

    [Fact]
    public void ClearOfTheLatestStageGoesOnToTheNextManga()
    {
        // Clearing the latest stage raises LatestStageNumber from 6 to 7, logs the clear and the
        // banner removal, scatters more than three paper pieces, and offers Next instead of List,
        // which opens stage 7's manga.
        Fresh();
        UserData.selectStage = 6;
        UserData.SetInt("LatestStageNumber", 6);
        Load("ClearScene");
        Assert.Equal(Stage(6).clear, Play.Text("ClearText"));
        Assert.False(Play.Shown("ButtonList"));
        Assert.Equal(7, UserData.GetInt("LatestStageNumber"));
        Assert.Contains("analytics: ClearStage6", Engine.Log);
        Assert.Contains("ad: banner removed", Engine.Log);
        Assert.True(GameObject.Find("PaperBlizzardParent").transform.childCount > 3);
        Play.Tap("Banner");
        Assert.Contains("open url: " + URL.HelpTheCat1URL(), Engine.Log);
        Play.Tap("ButtonNext");
        Assert.Equal("MangaScene", Engine.SceneName);
        Assert.Equal(7, UserData.selectStage);
        Assert.True(Play.Shown("Stage"));
    }

    [Fact]
    public void ClearOfAnOlderOrTheLastStageOnlyLists()
    {
        // An older stage (3 of 6) and the last one (15 of 15) each offer only List and keep the
        // latest number, and each logs its clear once even though ClearScene loads twice.
        foreach (int[] stageAndLatest in new[] { new[] { 3, 6 }, new[] { 15, 15 } })
        {
            Fresh();
            UserData.selectStage = stageAndLatest[0];
            UserData.SetInt("LatestStageNumber", stageAndLatest[1]);
            Load("ClearScene");
            Load("ClearScene");
            Assert.False(Play.Shown("ButtonNext"));
            Assert.Equal(stageAndLatest[1], UserData.GetInt("LatestStageNumber"));
            Assert.Equal(1, Count("analytics: ClearStage" + stageAndLatest[0]));
            Play.Tap("ButtonList");
            Assert.Equal("StageSelectScene", Engine.SceneName);
        }
    }

    [Fact]
    public void PopupsSpeakThePlayersLanguageAndClose()
    {
        try
        {
            foreach (SystemLanguage language in new[] { SystemLanguage.English, SystemLanguage.Japanese })
            {
                // The language is set before Boot. A GameScene visit before the title then makes
                // Start ask the erase question, whose text is checked by its prefix.
                Engine.Language = language;
                Boot();
                Load("GameScene");
                Load("TitleScene");
                Play.Tap("ButtonStart");
                bool japanese = language == SystemLanguage.Japanese;
                Assert.StartsWith(japanese ? "途中" : "May I erase", Play.Text("Text"));
                Play.Tap("ButtonNo");
                // Popup_NoMovie is built from its prefab under the Popup object and given 0.5 s
                // before its text is read; ButtonClose removes it.
                GameObject noMovie = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Popup/Popup_NoMovie")) as GameObject;
                noMovie.transform.SetParent(GameObject.Find("Popup").transform, false);
                Engine.Run(0.5f);
                Assert.StartsWith(japanese ? "ただいま" : "Please see again", Play.Text("Text"));
                Play.Tap("ButtonClose");
                Assert.False(Play.Shown("Popup_NoMovie"));
            }
        }
        finally
        {
            // Restores English even when an assert fails, so other tests read English text.
            Engine.Language = SystemLanguage.English;
        }
    }
}
