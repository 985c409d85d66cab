/*
 * Builds a lookup table of message settings keyed by string IDs, and returns copies of its entries
 * on request. The constructor fills tapTextSetting one Add at a time with TapTextSettingBase
 * objects, each carrying a roomNumber, the message text, an se key and a continuation flag. It
 * then creates tapTextSetting_Overseas as an empty dictionary. GetTapTextData looks an ID up,
 * copies the four fields into a new object and sets that object's id, so the table must be built
 * before any lookup. Every ID a caller passes must be one of the keys added here.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Both tables are public fields, so any code holding a reference can read or replace them;
/// GetTapTextData reads whichever dictionary the field holds at the moment of the call, not a copy
/// taken at construction.
/// </summary>
public class TapTextSetting : MonoBehaviour
{
	/// <summary>
	/// Main table from message ID to its settings, filled in full by the constructor and read by
	/// GetTapTextData. Entries stored here never set id, so it stays null on them; only the copies
	/// returned by GetTapTextData carry the key as their id.
	/// </summary>
	public Dictionary<string, TapTextSettingBase> tapTextSetting;

	/// <summary>
	/// Second table of the same shape, created empty by the constructor; this class adds no entries
	/// to it, so indexing it with any key throws KeyNotFoundException.
	/// </summary>
	public Dictionary<string, TapTextSettingBase> tapTextSetting_Overseas;

	/// <summary>
	/// Dictionary.Add throws ArgumentException on a key that is already present, so each new entry
	/// needs an ID not used anywhere else in this list, or construction stops at that Add.
	/// </summary>
	public TapTextSetting()
	{
		// Entries are added in rising roomNumber order, from 0 through 12. Lookups do not depend
		// on that order, because the dictionary finds entries by key alone.
		Dictionary<string, TapTextSettingBase> dictionary = new Dictionary<string, TapTextSettingBase>();
		// The two roomNumber 0 entries are the only ones below room 1; each pairs a short verdict
		// text with its own se key, "answer" or "hazure".
		dictionary.Add("QuestClear", new TapTextSettingBase
		{
			roomNumber = 0,
			text = "正确喵",
			se = "answer",
			continuation = false
		});
		dictionary.Add("QuestFailure", new TapTextSettingBase
		{
			roomNumber = 0,
			text = "失败喵",
			se = "hazure",
			continuation = false
		});
		// Entries with no se key use string.Empty and never null throughout this table, so code
		// checking for a missing se has to test for an empty string rather than for null.
		dictionary.Add("Bank", new TapTextSettingBase
		{
			roomNumber = 1,
			text = "小猪储钱罐",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("Door_ST1", new TapTextSettingBase
		{
			roomNumber = 1,
			text = "现在外面没有事情要做",
			se = string.Empty,
			continuation = false
		});
		// Same text as KeyGet_R3; the _R1 and _R3 suffixes give the two room variants distinct
		// keys, which Dictionary.Add requires.
		dictionary.Add("KeyGet_R1", new TapTextSettingBase
		{
			roomNumber = 1,
			text = "得到了钥匙！",
			se = "item_get",
			continuation = false
		});
		dictionary.Add("GlueGet", new TapTextSettingBase
		{
			roomNumber = 1,
			text = "得到了胶水！",
			se = "item_get",
			continuation = false
		});
		// The amount in this text matches the price named in the SplayGetBefore_R5 text, so
		// changing one without the other leaves the two messages disagreeing.
		dictionary.Add("CoinGet", new TapTextSettingBase
		{
			roomNumber = 1,
			text = "得到了500日元！",
			se = "item_get",
			continuation = false
		});
		dictionary.Add("ToiletPaper", new TapTextSettingBase
		{
			roomNumber = 1,
			text = "手纸",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("ToiletPaperGet", new TapTextSettingBase
		{
			roomNumber = 1,
			text = "得到了手纸！",
			se = "item_get",
			continuation = false
		});
		dictionary.Add("AppleGet", new TapTextSettingBase
		{
			roomNumber = 1,
			text = "得到了苹果！",
			se = "item_get",
			continuation = false
		});
		// Room 2 entries start here; the four *Use entries below share the se key "pyoko", and
		// ApplePieGet uses "fanfare" instead of the "item_get" used by the plain pickups.
		dictionary.Add("ShelfTop", new TapTextSettingBase
		{
			roomNumber = 2,
			text = "太高了拿不到",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("HoneyGet", new TapTextSettingBase
		{
			roomNumber = 2,
			text = "得到了蜂蜜！",
			se = "item_get",
			continuation = false
		});
		dictionary.Add("MilkGet", new TapTextSettingBase
		{
			roomNumber = 2,
			text = "得到了牛奶！",
			se = "item_get",
			continuation = false
		});
		// AppleUse is a different key from AppleGet in room 1; get and use texts for the same item
		// are always separate entries that differ in suffix.
		dictionary.Add("AppleUse", new TapTextSettingBase
		{
			roomNumber = 2,
			text = "把苹果放进盆里",
			se = "pyoko",
			continuation = false
		});
		dictionary.Add("HoneyUse", new TapTextSettingBase
		{
			roomNumber = 2,
			text = "把蜂蜜放进盆里",
			se = "pyoko",
			continuation = false
		});
		dictionary.Add("FlourUse", new TapTextSettingBase
		{
			roomNumber = 2,
			text = "把小麦粉放进盆里",
			se = "pyoko",
			continuation = false
		});
		dictionary.Add("ButterUse", new TapTextSettingBase
		{
			roomNumber = 2,
			text = "把黄油放进盆里",
			se = "pyoko",
			continuation = false
		});
		dictionary.Add("ApplePieGet", new TapTextSettingBase
		{
			roomNumber = 2,
			text = "得到了苹果派！",
			se = "fanfare",
			continuation = false
		});
		// Room 3 entries start here. Before/after pairs such as WarehouseKeyUseBefore and
		// WarehouseKeyUse differ only in key, text and se. The table stores no state about which
		// one applies, so the caller picks between them by passing the matching ID.
		dictionary.Add("Flower", new TapTextSettingBase
		{
			roomNumber = 3,
			text = "盛开的郁金香",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("WarehouseKeyUseBefore", new TapTextSettingBase
		{
			roomNumber = 3,
			text = "被锁住了",
			se = string.Empty,
			continuation = false
		});
		// "key_open" appears on this entry alone; se keys are plain strings, so a new entry can
		// reuse any existing value or introduce a new one.
		dictionary.Add("WarehouseKeyUse", new TapTextSettingBase
		{
			roomNumber = 3,
			text = "锁打开了",
			se = "key_open",
			continuation = false
		});
		dictionary.Add("StepGet", new TapTextSettingBase
		{
			roomNumber = 3,
			text = "得到了小板凳！",
			se = "item_get",
			continuation = false
		});
		dictionary.Add("WarehouseSplayUseBefore", new TapTextSettingBase
		{
			roomNumber = 3,
			text = "门生锈了打不开",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("WarehouseSplayUse", new TapTextSettingBase
		{
			roomNumber = 3,
			text = "门可以打开了",
			se = "spray",
			continuation = false
		});
		dictionary.Add("KeyGet_R3", new TapTextSettingBase
		{
			roomNumber = 3,
			text = "得到了钥匙！",
			se = "item_get",
			continuation = false
		});
		// Room 4 entries all carry the BuchiCat prefix, with an _STn or use suffix that tells them
		// apart, and every one of them has an empty se.
		dictionary.Add("BuchiCat_common", new TapTextSettingBase
		{
			roomNumber = 4,
			text = "天气真好呀喵～",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("BuchiCat_BreadUse", new TapTextSettingBase
		{
			roomNumber = 4,
			text = "看上去好好吃喵！但是我现在正在减肥喵～",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("BuchiCat_ST6", new TapTextSettingBase
		{
			roomNumber = 4,
			text = "我刚才看到了一个巨大的遮阳伞朝着海的方向飞过去了喵～",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("BuchiCat_ST12", new TapTextSettingBase
		{
			roomNumber = 4,
			text = "总觉得今天的海鸥好吵呀喵～",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("BuchiCat_ST13", new TapTextSettingBase
		{
			roomNumber = 4,
			text = "在公园的神社前吹响海螺，猫仙大人应该就会出现了喵～",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("BuchiCat_ST14", new TapTextSettingBase
		{
			roomNumber = 4,
			text = "酱汁真的超级好吃喵～我无论吃什么都要加上酱汁喵",
			se = string.Empty,
			continuation = false
		});
		// continuation is true here, and the next entry's key is this key plus "_Continuation1".
		// Every entry in this table with continuation true is followed by one named after the
		// chain's first key plus _ContinuationN, with N counting up from 1. The last entry of each
		// chain has continuation false.
		dictionary.Add("BuchiCat_ST15", new TapTextSettingBase
		{
			roomNumber = 4,
			text = "我刚才看到了一群样貌凶恶的黑猫被「狮子」追赶喵",
			se = string.Empty,
			continuation = true
		});
		// Closes the two-entry chain started by BuchiCat_ST15 by setting continuation to false.
		dictionary.Add("BuchiCat_ST15_Continuation1", new TapTextSettingBase
		{
			roomNumber = 4,
			text = "明明是那样的外表却意外的很可怜喵",
			se = string.Empty,
			continuation = false
		});
		// Room 5 entries start here. GrandmotherCat_BreadUseAfter, CyatoraCat_BreadUseAfter and
		// UseBreadAfter are the three entries that use the se key "Katudon".
		dictionary.Add("GrandmotherCat_Common", new TapTextSettingBase
		{
			roomNumber = 5,
			text = "欢迎光临，喜欢什么可以随便看看",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("GrandmotherCat_BreadUse", new TapTextSettingBase
		{
			roomNumber = 5,
			text = "啊啦，给我的吗？谢谢啦",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("GrandmotherCat_BreadUseAfter", new TapTextSettingBase
		{
			roomNumber = 5,
			text = "非常好吃！一定会去买的哦",
			se = "Katudon",
			continuation = false
		});
		// Keys are compared exactly by the default string comparer, so passing "splayget_r5"
		// instead of "SplayGet_R5" to GetTapTextData throws KeyNotFoundException.
		dictionary.Add("SplayGetBefore_R5", new TapTextSettingBase
		{
			roomNumber = 5,
			text = "那个除锈喷雾一瓶500日元，非常有效哦",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("GrandmotherCat_CoinUse", new TapTextSettingBase
		{
			roomNumber = 5,
			text = "钱数正好、多谢惠顾哦",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("SplayGet_R5", new TapTextSettingBase
		{
			roomNumber = 5,
			text = "得到了除锈喷雾！",
			se = "item_get",
			continuation = false
		});
		dictionary.Add("GrandmotherCat_ST8", new TapTextSettingBase
		{
			roomNumber = 5,
			text = "这里没有围裙卖哦，不过你如果带布来的话我可以帮你做一条",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("GrandmotherCat_ST9", new TapTextSettingBase
		{
			roomNumber = 5,
			text = "钥匙挂在一个可漂浮的钥匙链上，不知道掉在了哪里 ",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("GrandmotherCat_ST14", new TapTextSettingBase
		{
			roomNumber = 5,
			text = "那个箱子打不开很困扰啊，你如果打开的话里面的东西就送给你哦",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("MedicineGet", new TapTextSettingBase
		{
			roomNumber = 5,
			text = "得到了药剂！",
			se = "item_get",
			continuation = false
		});
		// Room 6 entries start here. _STn suffixes recur across rooms, as with Clerk_ST12 here,
		// BuchiCat_ST12, SyamuCat_ST12 and CyatoraCat_ST12; the prefix is what keeps these keys
		// distinct.
		dictionary.Add("Clerk_Common", new TapTextSettingBase
		{
			roomNumber = 6,
			text = "欢迎光临喵！新鲜出炉哦！",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("Clerk_ST3", new TapTextSettingBase
		{
			roomNumber = 6,
			text = "不好了！章鱼逃跑了！不好意思喵你可以帮我把它捉回来吗喵？",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("OctopusUse", new TapTextSettingBase
		{
			roomNumber = 6,
			text = "哦哦！谢谢啊！用它就可以做出最美味的章鱼烧了！",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("TakoyakiGet", new TapTextSettingBase
		{
			roomNumber = 6,
			text = "得到了章鱼烧！",
			se = "item_get",
			continuation = false
		});
		dictionary.Add("Clerk_ST4", new TapTextSettingBase
		{
			roomNumber = 6,
			text = "我不太喜欢甜的食物，如果你做了章鱼烧面包可以让我尝尝喵！",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("HoppingUseBefor", new TapTextSettingBase
		{
			roomNumber = 6,
			text = "不会飞的猫只是一只普通的喵～…",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("HoppingUse", new TapTextSettingBase
		{
			roomNumber = 6,
			text = "谢谢喵！有了这个我也是一只会飞的喵啦！",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("Airship", new TapTextSettingBase
		{
			roomNumber = 6,
			text = "有飞艇在飞",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("Clerk_ST12", new TapTextSettingBase
		{
			roomNumber = 6,
			text = "那个海鸥什么时候…！？",
			se = string.Empty,
			continuation = false
		});
		// In this chain the first message has an empty se and FlourGet_Continuation1 carries
		// "item_get", so the pickup key sits on the final step rather than the first.
		dictionary.Add("FlourGet", new TapTextSettingBase
		{
			roomNumber = 6,
			text = "你想要一些小麦粉？可以啊！给！",
			se = string.Empty,
			continuation = true
		});
		dictionary.Add("FlourGet_Continuation1", new TapTextSettingBase
		{
			roomNumber = 6,
			text = "得到了小麦粉！",
			se = "item_get",
			continuation = false
		});
		// Room 7 entries start here, spread over the SyamuCat_ and CyatoraCat_ prefixes plus item
		// IDs such as HoppingGet and WineGet.
		dictionary.Add("SyamuCat_Common", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "不要打扰我打盹…",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("CyatoraCat_Common", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "黑暗狭小的地方可以让我平静下来喵～",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("Mouse", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "小老鼠君似乎是想要章鱼烧",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("SyamuCat_BreadUse", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "呜…这是给我的奶油面包？我觉得其他的会更好喵",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("CyatoraCat_BreadUse", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "诶真的可以收下么喵！？太好了喵～",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("CyatoraCat_BreadUseAfter", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "真的非常好吃喵～谢谢喵！",
			se = "Katudon",
			continuation = false
		});
		dictionary.Add("HoppingGet", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "得到了弹跳器！",
			se = "item_get",
			continuation = false
		});
		dictionary.Add("CyatoraCat_ST7", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "告诉你一个有用的秘密情报，树木的洞穴是昆虫们的热门聚集地喵",
			se = string.Empty,
			continuation = false
		});
		// Like FlourGet, WineGet leaves se empty on the spoken first step and puts "item_get" on
		// WineGet_Continuation1.
		dictionary.Add("WineGet", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "我把捡到的红酒送给你喵～要对大家保密哦喵～",
			se = string.Empty,
			continuation = true
		});
		dictionary.Add("WineGet_Continuation1", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "得到了红酒！",
			se = "item_get",
			continuation = false
		});
		// A three-step chain: this entry and CyatoraCat_ST10_Continuation1 both have continuation
		// true. Only CyatoraCat_ST10_Continuation2 sets it false, so the chain spans three IDs.
		dictionary.Add("CyatoraCat_ST10", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "我捡到的东西？你想要的话就给你喵",
			se = string.Empty,
			continuation = true
		});
		dictionary.Add("CyatoraCat_ST10_Continuation1", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "去寻找吧！就在暗号指明的地方喵",
			se = string.Empty,
			continuation = true
		});
		dictionary.Add("CyatoraCat_ST10_Continuation2", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "提示是第三步足迹喵",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("CyatoraCat_ST11", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "刚才去厕所发现有一根钓鱼竿喵～这是秘密哦喵！",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("SyamuCat_ST12", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "跑来跑去的好吵呀喵…",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("CyatoraCat_ST12", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "好厉害喵～像忍者一样喵～",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("CyatoraCat_ST14", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "捡到了危险的东西喵…我把它封印在了神社里喵～要保密哦喵～",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("SyamuCat_ST14", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "…酱油是日本的核心喵",
			se = string.Empty,
			continuation = false
		});
		// AmidaGetAfter below repeats this exact text as a single entry with continuation false,
		// while this one chains on to AmidaGet_Continuation1 for the "item_get" step. Changing the
		// wording means editing both entries.
		dictionary.Add("AmidaGet", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "搜查的基本要素是打听喵～认真听听大家的话吧喵！",
			se = string.Empty,
			continuation = true
		});
		dictionary.Add("AmidaGet_Continuation1", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "得到了鬼脚图！",
			se = "item_get",
			continuation = false
		});
		dictionary.Add("AmidaGetAfter", new TapTextSettingBase
		{
			roomNumber = 7,
			text = "搜查的基本要素是打听喵～认真听听大家的话吧喵！",
			se = string.Empty,
			continuation = false
		});
		// Room 8 entries start here. The Taima* IDs come in Before and After variants, with and
		// without a UseBread suffix, each a separate key with its own text.
		dictionary.Add("TreeHole", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "意想不到的巨大洞穴",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("Temple", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "有一个小神社",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("BlackCat_Common", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "这里是小镇第一的能量场喵～",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("TaimaGet", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "得到了猫咪弄坏的物品！",
			se = "item_get",
			continuation = false
		});
		dictionary.Add("TaimaUseBefore", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "呜呜…怎么办…我把神仙大人的道具弄坏了喵～会遭报应的喵～",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("TaimaUseBeforeUseBread", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "现在不是做这种事情的时候喵！",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("TaimaUse", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "非常感谢喵～！这样神仙大人应该就会原谅我了喵！",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("TaimaUseAfter", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "安心下来后总觉得肚子有点饿喵！",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("TaimaUseAfterUseBread", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "谢谢喵～！奶油的甜味弥漫了全身喵～",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("UseBreadAfter", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "能活着真是太好了喵～",
			se = "Katudon",
			continuation = false
		});
		dictionary.Add("TaimaSynthesis", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "得到了神社的物品！",
			se = "item_get",
			continuation = false
		});
		dictionary.Add("HoneyUse_R8", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "向洞穴中灌入了蜂蜜",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("BlackCat_ST7", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "这边附近偶尔会有甜香的味道喵，因为这里是能量场吗喵？",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("BlackCat_ST9", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "今天停水喵～，会一直持续到晚上8点15分喵～",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("BinocularsGet", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "得到了双筒望远镜！",
			se = "item_get",
			continuation = false
		});
		// BlackCat_ST11Before and BlackCat_ST11After belong to room 8. The plain "BlackCat" key in
		// room 9 is a different entry, since dictionary keys match whole strings and never
		// prefixes.
		dictionary.Add("BlackCat_ST11Before", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "怎么办～向白猫君借的钓鱼竿不见了喵～",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("BlackCat_ST11After", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "找到了真是太好了喵～！",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("GodCat", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "猫仙大人出现了！",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("MilkUseBefore", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "我最近热衷于制做黄油喵，你如果找到了牛奶就带过来喵",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("MilkUse", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "把牛奶交给了猫仙大人",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("ButterGetAfter", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "好累喵～",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("ButterGet", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "得到了黄油！",
			se = "item_get",
			continuation = false
		});
		dictionary.Add("BlackCat_ST14", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "照烧鸡蛋味超级好吃喵，无论有多少我都能吃掉喵",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("SprayGet_R8", new TapTextSettingBase
		{
			roomNumber = 8,
			text = "得到了驱猫喷雾！",
			se = "item_get",
			continuation = false
		});
		// Room 9 entries start here. OctopusGet is one of the three entries with the se key
		// "fanfare"; the other two are ApplePieGet and FishingRodSynthesis.
		dictionary.Add("OctopusGet", new TapTextSettingBase
		{
			roomNumber = 9,
			text = "抓到章鱼了！",
			se = "fanfare",
			continuation = false
		});
		dictionary.Add("BossCat_R9", new TapTextSettingBase
		{
			roomNumber = 9,
			text = "似乎是想要手纸",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("ToiletPaperUse", new TapTextSettingBase
		{
			roomNumber = 9,
			text = "递出了手纸",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("Faucet", new TapTextSettingBase
		{
			roomNumber = 9,
			text = "没有水",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("Drain", new TapTextSettingBase
		{
			roomNumber = 9,
			text = "在里面有什么东西在发光",
			se = string.Empty,
			continuation = false
		});
		// "sink" appears on this entry alone.
		dictionary.Add("WaterUse", new TapTextSettingBase
		{
			roomNumber = 9,
			text = "注入了海水",
			se = "sink",
			continuation = false
		});
		dictionary.Add("FishingRodGet", new TapTextSettingBase
		{
			roomNumber = 9,
			text = "得到了钓鱼竿！",
			se = "item_get",
			continuation = false
		});
		// Starts a two-entry chain that ends at BlackCat_Continuation1, where continuation returns
		// to false.
		dictionary.Add("BlackCat", new TapTextSettingBase
		{
			roomNumber = 9,
			text = "刚才有一群奇怪的黑猫来抢蜜蜂的巢穴喵！",
			se = string.Empty,
			continuation = true
		});
		dictionary.Add("BlackCat_Continuation1", new TapTextSettingBase
		{
			roomNumber = 9,
			text = "多亏了「八」只蜜蜂袭击了他们喵…！！好可怕喵～！",
			se = string.Empty,
			continuation = false
		});
		// Room 10 entries start here.
		dictionary.Add("Gate", new TapTextSettingBase
		{
			roomNumber = 10,
			text = "锁住了",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("Seagull", new TapTextSettingBase
		{
			roomNumber = 10,
			text = "有种不好的预感，还是算了吧",
			se = string.Empty,
			continuation = false
		});
		// BossCat_R10 and BossCat_R9 keep one subject's texts apart per room by suffix, the same
		// way KeyGet_R1 and KeyGet_R3 do.
		dictionary.Add("BossCat_R10", new TapTextSettingBase
		{
			roomNumber = 10,
			text = "高大强壮的猫",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("BosCat_BreadUse", new TapTextSettingBase
		{
			roomNumber = 10,
			text = "送给它面包试吃",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("ClothGet", new TapTextSettingBase
		{
			roomNumber = 10,
			text = "得到了布料！",
			se = "item_get",
			continuation = false
		});
		dictionary.Add("TankGet", new TapTextSettingBase
		{
			roomNumber = 10,
			text = "得到了塑料桶！",
			se = "item_get",
			continuation = false
		});
		// Room 11 entries start here. TankUse here and TankUse_R12 in room 12 are separate keys
		// with different texts.
		dictionary.Add("BootsCat_Common", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "广阔的大海和蔚蓝的天空…心灵都受到了洗礼",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("TankUse", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "用塑料桶装海水",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("WaterGet", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "得到了装满海水的塑料桶！",
			se = "item_get",
			continuation = false
		});
		dictionary.Add("BootsCat_ST10", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "总是在公园铁桶中的那只猫好像捡到了什么东西哦",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("ScoopGet", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "得到了小铲子！",
			se = "item_get",
			continuation = false
		});
		dictionary.Add("BootsUseBefore", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "当我追赶螃蟹的时候，长靴被海浪冲走了…",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("BootsUse", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "哦哦…！十分感谢！请收下谢礼",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("FishingHookGet", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "得到了传说中的鱼钩！",
			se = "item_get",
			continuation = false
		});
		dictionary.Add("FishingRodSynthesis", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "得到了传说中的钓鱼竿！",
			se = "fanfare",
			continuation = false
		});
		dictionary.Add("BootsCat_ST13", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "风靡大街小巷的海军咖喱，我也想尝尝",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("ShellfichGet", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "得到了海螺！",
			se = "item_get",
			continuation = false
		});
		// SprayUse_R11 below and WarehouseSplayUse in room 3 are the two entries that use the se
		// key "spray".
		dictionary.Add("SprayUseBefore_R11", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "邪恶的猫咪们正在欺负海龟",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("SprayUse_R11", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "喷洒驱猫喷雾",
			se = "spray",
			continuation = false
		});
		dictionary.Add("TurtleSprayUseBefore", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "谁来帮帮我～",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("TurtleSprayUseAfter", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "锅被套在甲壳上拿不下来～、这样我无法回到海里～",
			se = string.Empty,
			continuation = false
		});
		// "holy" appears on this entry alone.
		dictionary.Add("MedicineUse", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "对海龟使用了药剂",
			se = "holy",
			continuation = false
		});
		dictionary.Add("MedicineUseAfter", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "非常感谢～、下次邀请你来龙宫做客～",
			se = string.Empty,
			continuation = false
		});
		// Two-entry chain ending at BootsCat_ST15_Continuation1.
		dictionary.Add("BootsCat_ST15", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "这「次」赶海我捡到了珍贵的贝壳，但是…",
			se = string.Empty,
			continuation = true
		});
		dictionary.Add("BootsCat_ST15_Continuation1", new TapTextSettingBase
		{
			roomNumber = 11,
			text = "被戴着墨镜的猫咪们抢走了！不可原谅！",
			se = string.Empty,
			continuation = false
		});
		// Room 12, the highest roomNumber in the table, starts here and runs to the last Add.
		dictionary.Add("WineUseBefore", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "还差1瓶我的红酒收藏就收集全了…",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("WineUse", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "哦哦！这是我寻求已久的珍品…！非常感谢！",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("WineUseAfter", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "我的红酒收藏，请仔细观赏…！",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("WoodBox_ST8", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "这里面似乎放着红酒",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("KuroCat_ST10", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "油漆箱子的钥匙不见了无法打开喵，可以和我一起寻找么？",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("WoodBox_ST10", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "里面似乎放着油漆",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("TankUse_R12", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "拿不到",
			se = string.Empty,
			continuation = false
		});
		// CanGet, BootsGet and NonFish are three alternative single messages, each with its own
		// se, and none of them chains.
		dictionary.Add("CanGet", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "钓到了空罐子！",
			se = "item_get",
			continuation = false
		});
		dictionary.Add("BootsGet", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "钓到了长靴！",
			se = "item_get",
			continuation = false
		});
		// "stupid" appears on this entry alone.
		dictionary.Add("NonFish", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "什么都没钓到…",
			se = "stupid",
			continuation = false
		});
		// A three-step chain whose first two entries have continuation true. PeryCat_ST13_Second,
		// added after it, is a separate single entry, not part of the chain, because its name
		// lacks the _Continuation form.
		dictionary.Add("PeryCat_ST13", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "今天的海军咖喱已经卖完了喵，诶你想要一些秘制的咖喱调味料？",
			se = string.Empty,
			continuation = true
		});
		dictionary.Add("PeryCat_ST13_Continuation1", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "很抱歉，不能这么容易就分给你喵",
			se = string.Empty,
			continuation = true
		});
		dictionary.Add("PeryCat_ST13_Continuation2", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "如果你拿我最喜欢的苹果派来交换的话我可以考虑一下喵",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("PeryCat_ST13_Second", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "如果你带来美味的苹果派，我可以分给你一些秘制的调味料喵",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("PeryCat_ST14Before", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "我正在准备可以买到世界上各种珍贵物品的摊铺喵，稍后敬请光临喵",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("PeryCat_ST14After", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "请慢慢挑选喵",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("SignBoard", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "现在还在准备中",
			se = string.Empty,
			continuation = false
		});
		dictionary.Add("KuroCat_ST15", new TapTextSettingBase
		{
			roomNumber = 12,
			text = "我在玩陀螺的时候来了一群凶恶的猫，用「石」头把陀螺砸坏了！太可恶了喵～！",
			se = string.Empty,
			continuation = false
		});
		// The filled dictionary is assigned to the field only after the last Add, so if an Add
		// throws, tapTextSetting stays null instead of holding part of the table.
		tapTextSetting = dictionary;
		// Created empty; with no entries added anywhere in this class, every lookup into it throws
		// KeyNotFoundException.
		tapTextSetting_Overseas = new Dictionary<string, TapTextSettingBase>();
	}

	/// <summary>
	/// Returns a new TapTextSettingBase rather than the stored one, so changing fields on the
	/// result leaves the table entry as it was. An unknown textID throws KeyNotFoundException and a
	/// null one throws ArgumentNullException, before anything is returned. Example: "FlourGet"
	/// yields id "FlourGet", roomNumber 6, se string.Empty and continuation true.
	/// </summary>
	public TapTextSettingBase GetTapTextData(string textID)
	{
		TapTextSettingBase tapTextSettingBase = new TapTextSettingBase();
		// Stored entries leave id null; copying the key in here is the only way the returned
		// object carries its own ID.
		tapTextSettingBase.id = textID;
		// The branch depends on the static Initializer.language as read at call time, so a change
		// of language affects the next lookup without rebuilding the table.
		if (Initializer.language == "Japanese")
		{
			// Each field indexes the dictionary separately, so one call performs four lookups of
			// the same key. The first of them throws on a missing key, before any field is set.
			tapTextSettingBase.roomNumber = tapTextSetting[textID].roomNumber;
			tapTextSettingBase.text = tapTextSetting[textID].text;
			tapTextSettingBase.se = tapTextSetting[textID].se;
			tapTextSettingBase.continuation = tapTextSetting[textID].continuation;
		}
		else if (Initializer.language != "Japanese")
		{
			// Copies the same four fields from tapTextSetting as the branch above, so settings
			// other than "Japanese" also receive the texts added in the constructor.
			tapTextSettingBase.roomNumber = tapTextSetting[textID].roomNumber;
			tapTextSettingBase.text = tapTextSetting[textID].text;
			tapTextSettingBase.se = tapTextSetting[textID].se;
			tapTextSettingBase.continuation = tapTextSetting[textID].continuation;
		}
		else
		{
			tapTextSettingBase.roomNumber = tapTextSetting_Overseas[textID].roomNumber;
			tapTextSettingBase.text = tapTextSetting_Overseas[textID].text;
			tapTextSettingBase.se = tapTextSetting_Overseas[textID].se;
			tapTextSettingBase.continuation = tapTextSetting_Overseas[textID].continuation;
		}
		// The result is never null; if the method returns normally, every field is filled.
		return tapTextSettingBase;
	}
}
