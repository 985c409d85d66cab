// Sound, saved data and the tables.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class DataTests
{
    /// <summary>
    /// GetTempFileName creates the file, and deleting it leaves an unused path, so the PlayerPrefs
    /// stub finds no file and starts empty, then writes here on the first SetInt.
    /// </summary>
    static string SaveFile()
    {
        string file = Path.GetTempFileName();
        File.Delete(file);
        Engine.PrefsFile = file;
        Engine.Reset();
        return file;
    }

    [Fact]
    public void SoundKeepsOneBgmAndFadesWhatStops()
    {
        // With no PrefsFile the PlayerPrefs stub keeps values in memory and writes nothing.
        Engine.PrefsFile = null;
        Engine.Reset();
        Sound.Initialize();
        Sound.PlayBGM("game");
        // A second PlayBGM of the playing track must not start it again, so the log holds exactly
        // one play line for it.
        Sound.PlayBGM("game");
        Engine.Run(0.1f);
        Assert.Single(Engine.Log, "sound: game");

        // Switching tracks fades the old one out: 0.1 s in, its volume sits between silent and
        // full, and by 0.3 s its object is gone while the new one exists.
        Sound.PlayBGM("manga");
        Engine.Run(0.1f);
        float volume = GameObject.Find("BGM_game").GetComponent<AudioSource>().volume;
        Assert.InRange(volume, 0.01f, 0.99f);
        Engine.Run(0.2f);
        Assert.Null(GameObject.Find("BGM_game"));
        Assert.NotNull(GameObject.Find("BGM_manga"));

        Sound.PlayVoice("Cat", "nya");
        // Unlike BGM, each PlaySE plays, giving two log lines; 2 s more is past the 1 s the
        // Resources stub gives a sound listed without a length.
        Sound.PlaySE("pyoko");
        Sound.PlaySE("pyoko");
        Engine.Run(0.1f);
        Assert.Null(GameObject.Find("Voice_nya"));
        Assert.Equal(2, Engine.Log.FindAll(l => l == "sound: pyoko").Count);
        Engine.Run(2f);
        Assert.Null(GameObject.Find("SE_pyoko"));
    }

    [Fact]
    public void SoundSettingLastsToTheNextStart()
    {
        string file = SaveFile();
        Sound.Initialize();
        Sound.SetSoundDisable();
        // With Engine.Reset in between, the second Initialize must get the switch back through the
        // save file and leave the listener muted.
        Engine.Reset();
        Sound.Initialize();
        Assert.False(Sound.isEnable);
        Assert.Equal(0f, AudioListener.volume);
        // Clear the path before deleting, so later tests that only call Reset do not write to it.
        Engine.PrefsFile = null;
        File.Delete(file);
    }

    [Fact]
    public void UserDataIsKeptBetweenRuns()
    {
        string file = SaveFile();
        UserData.SetFlag("HintOpen3");
        UserData.SetInt("LatestStageNumber", 4);
        UserData.SetPlayCount();
        // Two SetPlayCount calls must read back as 2 after the reset.
        UserData.SetPlayCount();
        UserData.SetGetNoReviewPopup();
        Engine.Reset();
        Assert.True(UserData.GetFlag("HintOpen3"));
        Assert.False(UserData.GetFlag("HintOpen4"));
        Assert.Equal(4, UserData.GetInt("LatestStageNumber"));
        Assert.Equal(2, UserData.GetPlayCount());
        Assert.True(UserData.IsGetNoReviewPopup());
        // An int stored under a key must not make GetFlag on that key true.
        UserData.SetInt("Door1", 2);
        Assert.False(UserData.GetFlag("Door1"));
        Engine.PrefsFile = null;
        File.Delete(file);
    }

    [Fact]
    public void StageTablePagesAndCopies()
    {
        Engine.Reset();
        StageSetting stageSetting = new GameObject("StageSetting").AddComponent<StageSetting>();
        // GetStageData hands out a copy, so changing its request leaves the table's stage 3 entry
        // as it was.
        StageSettingBase copy = stageSetting.GetStageData(3);
        copy.request = "changed";
        Assert.NotEqual("changed", stageSetting.GetStageData(3).request);
        // Six stages a page: page 1 is 1 to 6, page 3 is 13 to 15, so 15 stages make 3 pages.
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, stageSetting.GetStageDataList(1).Keys);
        Assert.Equal(new[] { 13, 14, 15 }, stageSetting.GetStageDataList(3).Keys);
        Assert.Equal(3, StageSetting.GetMaxPage());
        Assert.Equal(StorySetting.storySetting[7][1], stageSetting.GetStoryData(7)[1]);
        Assert.Throws<KeyNotFoundException>(() => stageSetting.GetStageData(16));
    }

    [Fact]
    public void StoryItemAndTapTextTables()
    {
        Engine.Reset();
        GameObject tables = new GameObject("Tables");
        StorySetting storySetting = tables.AddComponent<StorySetting>();
        Assert.Equal(4, storySetting.GetStoryData(12).Count);
        Assert.Equal("Ikari", storySetting.GetStoryFaceData(12)[4]);

        ItemSetting itemSetting = tables.AddComponent<ItemSetting>();
        // 38 slots let item numbers up to 37 index the arrays; only slot 24 needs a sprite for
        // GetItemData(24) to return it.
        itemSetting.itemSP = new Sprite[38];
        itemSetting.itemGetSP = new Sprite[38];
        itemSetting.itemSP[24] = new Sprite("Item_24");
        ItemSettingBase rod = itemSetting.GetItemData(24);
        Assert.Equal("Item_24", rod.itemImage.name);
        Assert.Equal(27, rod.synthesisNumber);
        Assert.Equal(28, rod.completionNumber);
        // No item 0 exists; 0 is what an empty bag slot holds in the room tests.
        Assert.Throws<KeyNotFoundException>(() => itemSetting.GetItemData(0));

        TapTextSetting tapTextSetting = tables.AddComponent<TapTextSetting>();
        TapTextSettingBase line = tapTextSetting.GetTapTextData("BlackCat");
        Assert.Equal("BlackCat", line.id);
        Assert.True(line.continuation);
        Assert.Equal("item_get", tapTextSetting.GetTapTextData("KeyGet_R1").se);
        Assert.Throws<KeyNotFoundException>(() => tapTextSetting.GetTapTextData("NoSuchLine"));
    }

    [Fact]
    public void UrlsFollowThePlatform()
    {
        Engine.Reset();
        foreach (RuntimePlatform platform in new[] { RuntimePlatform.LinuxPlayer, RuntimePlatform.IPhonePlayer, RuntimePlatform.Android })
        {
            Engine.Platform = platform;
            // A new Initializer each pass, run for 0.1 s, reads the platform just set before the
            // URLs are checked.
            new GameObject("Initializer").AddComponent<Initializer>();
            Engine.Run(0.1f);
            string store = URL.GetStoreURL();
            string other = URL.OtherAppURL();
            // The store URL goes to Apple's store on iPhone, a review link on Android and Google
            // Play otherwise; the other-app URL is Apple's only on iPhone.
            if (platform == RuntimePlatform.IPhonePlayer) Assert.Contains("itunes.apple.com", store);
            else if (platform == RuntimePlatform.Android) Assert.Contains("/review", store);
            else Assert.Contains("play.google.com", store);
            Assert.Equal(platform == RuntimePlatform.IPhonePlayer, other.Contains("itunes.apple.com"));
        }
        // Later tests expect LinuxPlayer again.
        Engine.Platform = RuntimePlatform.LinuxPlayer;
    }
}
