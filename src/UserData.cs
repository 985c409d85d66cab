/*
 * Holds session state in static fields shared by every caller, and wraps PlayerPrefs for flags and
 * counters that persist between sessions, storing bools as the ints 1 and 0.
 */
using UnityEngine;

/// <summary>
/// ユーザーデータ 主にフラグ管理
/// </summary>
public class UserData : MonoBehaviour {

    //ステージセレクトの際に見ているステージ番号
    public static int selectStage;

    //今までの最新ステージ番号
    public static int latestStage;

    //現在進行中の部屋番号
    public static int nowRoomNumber;

    //現在選択できているアイテム番号
    public static int selectedItem = 0;

    public static bool isDetail = false;

    public static bool isAnswer = false;

    //モードが、ステージ選択からもう一度見に行くかどうか
    public static bool isOldStage = false;

    //モードが、ステージ選択から次に進むかどうか
    public static bool isNextStage = false;

    //メニューからステージ選択に来たかどうか
    public static bool fromMenu = false;

    public static bool isManga = false;

    //所持アイテム
    public static int[] itemBag = new int[6];

    public static bool GetFlag(string progress)
    {
        // Flags are stored under the progress string itself, since prefixing string.Empty leaves
        // it unchanged, and a flag that was never set reads as false.
        return GetBool(string.Empty + progress, false);
    }

    public static void SetFlag(string progress, bool flag = true)
    {
        SetBool(string.Empty + progress ,flag);
    }

    public static int GetInt(string name)
    {
        return PlayerPrefs.GetInt(name);
    }

    public static void SetInt(string name, int number)
    {
        PlayerPrefs.SetInt(name, number);
    }

    //プレイした回数のgetとset
    public static int GetPlayCount()
    {
        return PlayerPrefs.GetInt("PlayCount");
    }

    public static void SetPlayCount()
    {
        // Reads and then writes, and a missing key reads as 0, so the first call stores 1.
        PlayerPrefs.SetInt("PlayCount", GetPlayCount()+1);
    }
    
    //レビュー終了後ポップアップ状況
    public static bool IsGetNoReviewPopup()
    {
        return GetBool("GetNoReviewPopup", false);
    }

    public static void SetGetNoReviewPopup(bool flag = true)
    {
        SetBool("GetNoReviewPopup", flag);
    }
    
    //PlayerPrefsから情報Bool型をゲットする
    private static bool GetBool(string key, bool defaultValue)
    {
        //bool型は変換してやらなければならない
        int intValue = PlayerPrefs.GetInt(key, defaultValue? 1: 0);
        // Any stored int other than 1, for example 2, reads as false.
        return intValue == 1;
    }

    //PlayerPrefsにBool型の情報を書き込む
    private static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value? 1: 0);
    }
}
