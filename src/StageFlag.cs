using System.Collections.Generic;

/// <summary>
/// Flags and counters of the stage being played, kept in memory.
/// </summary>
public static class StageFlag {
    public const string ItemMax = "ItemMax";
    public const string GetBread = "GetBread";
    public const string R1BankQuestClear = "R1BankQuestClear";
    public const string R1ShelfQuestClear = "R1ShelfQuestClear";
    public const string R10ContainerQuestClear = "R10ContainerQuestClear";
    public const string R10GateKeyQuestClear = "R10GateKeyQuestClear";
    public const string r1_BankMove = "r1_BankMove";
    public const string r1_BasketMove = "r1_BasketMove";
    public const string r1_ShelfLeftDoorOpen = "r1_ShelfLeftDoorOpen";
    public const string r1_ShelfRightDoorOpen = "r1_ShelfRightDoorOpen";

    //狛犬のタップ回数
    public static int clickKomainuCount = 0;

    //砂浜をスコップで掘った回数
    public static int useScoopCount_Beach = 0;

    static Dictionary<string, bool> stageData = new Dictionary<string, bool>();

    /// <summary>
    /// A flag never set reads as false.
    /// </summary>
    public static bool GetStageData(string _key) {
        return stageData.TryGetValue(_key, out bool value) && value;
    }

    public static void SetStageData(string _key, bool _value) {
        stageData[_key] = _value;
    }

    /// <summary>
    /// Clears every flag and counter, so the stage starts fresh.
    /// </summary>
    public static void ResetStageData() {
        stageData = new Dictionary<string, bool>();
        clickKomainuCount = 0;
        useScoopCount_Beach = 0;
    }
}
