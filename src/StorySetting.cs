/*
 * Two static tables, keyed by stage number 1 to 15, pair each of a stage's story lines with a face
 * name string. In both tables, the inner keys are the line order starting at 1. For every stage
 * shown, the two inner dictionaries have the same keys, so one line index finds both its text and
 * its face. The getters return the live inner dictionaries, and a missing stage throws
 * KeyNotFoundException.
 */
using System.Collections.Generic;
using UnityEngine;

public class StorySetting : MonoBehaviour{

    

    //対応ストーリー

    public static Dictionary<int, Dictionary<int, string>> storySetting = new Dictionary<int, Dictionary<int, string>>()
    {
        {1,new Dictionary<int,string>(){ {1,"用纸箱搭成店铺好凄惨喵" }, {2,"想要一张桌子喵" } } },
        {2,new Dictionary<int,string>(){ {1,"猫的鼻子是很灵敏的喵～" }, { 2,"很抱歉、可以帮我取一把扇子么喵"},{3,"如此重要的任务只能交给你了喵！" } } },
        {3,new Dictionary<int,string>(){ {1,"小老鼠君不只是一直普通的小老鼠喵～" }, { 2,"它是一名收集世界财宝的宝物猎人喵！"},{3,"它是一只知道很多事情的聪明的小老鼠喵～" } } },
        {4,new Dictionary<int,string>(){ {1,"多亏了小老鼠君，新产品的试做品完成啦喵！" }, {2,"我不能离开店铺，" },{ 3,"请帮我拿给小镇里的猫咪们试吃一下喵"},{4,"只有四个，拜托了喵～" } } },
        {5,new Dictionary<int,string>(){ {1,"破破烂烂的很困扰喵～" }, {2,"请帮我把仓库里的锤子拿来吧喵～" } } },
        {6,new Dictionary<int,string>(){ {1,"因为那边离海很近所以风很强喵~" }, { 2,"虽然只是个两轮推车，但是配了一个遮阳伞喵！"},{3,"很担心飞到哪里去了" } } },
        {7,new Dictionary<int,string>(){ {1,"猫咪的地盘斗争是很激烈的喵！" }, { 2,"很危险所以你千万不要出手哦喵！"},{3,"猫的爪子连铁都可以撕开的喵！" },{4,"那边有一只茶色的大猫，快去把它找来喵！" } } },
        {8,new Dictionary<int,string>(){ {1,"站在那里的茶色大猫是老大喵！" }, { 2,"我们增加了小伙伴，是不是还需要统一的制服喵～"},{3,"可以拜托你买东西吗喵？" } } },
        {9,new Dictionary<int,string>(){ {1,"这样的好事真是谢谢…" }, { 2,"半年前就取得了普通汽车猫驾照喵！"},{3,"好想快点找到钥匙喵~" } } },
        {10,new Dictionary<int,string>(){ {1,"油漆好可怕喵・・・" }, { 2,"因为是白猫操作一定要小心喵！"} } },
        {11,new Dictionary<int,string>(){ {1,"简单才是最好的喵！" }, { 2,"我非常享受素材的味道喵"},{3,"所以，我想要鱼喵！" } } },
        {12,new Dictionary<int,string>(){ {1,"那是只出了名的爱做恶作剧的海鸥喵" }, { 2,"它如果看上什么东西的话，马上就要带回去喵～"},{3,"好多次连我都要被带走了・・・"},{4,"总之先抓住它吧喵！" } } },
        {13,new Dictionary<int,string>(){ {1,"海鸥也成为小伙伴了喵！" }, { 2,"海军咖喱的秘密似乎是加入了秘制的调味料喵！"},{3,"有卖这种调味料的吗喵？" },{4,"去打探一下喵～" } } },
        {14,new Dictionary<int,string>(){ {1,"虽然只是咖喱但是真的超~~好吃喵！" }, {2,"一不小心好像把口水掉到咖喱锅中了喵~" },{ 3,"但是咖喱面包果然还是刚出锅的时候最好吃喵！"},{4,"去找一口炸咖喱面包的锅来吧喵！" } } },
        {15,new Dictionary<int,string>(){ {1,"不好啦喵！！有小偷喵！" }, {2,"秘制调味料不见了，咖喱面包做不了了喵~！！" },{ 3,"快去把小偷找出来喵！"},{4,"能依靠的只有你了喵！拜托了喵~！" } } }
    };

    //表情用
    public static Dictionary<int, Dictionary<int, string>> faceSetting = new Dictionary<int, Dictionary<int, string>>()
    {
        {1,new Dictionary<int,string>(){{1,"Normal" }, {2,"Yorokobi" } } },
        {2,new Dictionary<int,string>(){ {1,"Normal" }, {2,"Yorokobi" },{3,"Kime" } } },
        {3,new Dictionary<int,string>(){ {1,"Normal" }, {2,"Normal" },{3,"Yorokobi" } } },
        {4,new Dictionary<int,string>(){ {1,"Yorokobi" }, { 2,"Normal" },{3,"Normal" },{4,"Yorokobi" } } },
        {5,new Dictionary<int,string>(){ {1,"Komari" }, {2,"Komari" } } },
        {6,new Dictionary<int,string>(){ {1,"Komari" }, { 2,"Naki" },{3,"Naki" } } },
        {7,new Dictionary<int,string>(){ {1,"Odoroki" }, { 2,"Odoroki" },{3,"Naki" },{4,"Naki" } } },
        {8,new Dictionary<int,string>(){ {1,"Normal" }, { 2,"Yorokobi" },{3,"Normal" } } },
        {9,new Dictionary<int,string>(){ {1,"Kime" }, { 2,"Yorokobi" },{3,"Yorokobi" } } },
        {10,new Dictionary<int,string>(){ {1,"Komari" }, { 2,"Tukkomi" } } },
        {11,new Dictionary<int,string>(){ {1,"Yorokobi" }, { 2,"Normal" },{3,"Yorokobi" } } },
        {12,new Dictionary<int,string>(){ {1,"Odoroki" }, { 2,"Odoroki" },{3,"Naki" },{4,"Ikari" } } },
        {13,new Dictionary<int,string>(){ {1,"Yorokobi" }, { 2,"Normal" },{3,"Normal" },{4,"Yorokobi" } } },
        {14,new Dictionary<int,string>(){ {1,"Yorokobi" }, {2,"Tukkomi" },{ 3,"Yorokobi"},{4,"Yorokobi" } } },
        {15,new Dictionary<int,string>(){ {1,"Odoroki" }, {2,"Odoroki" },{ 3,"Naki"},{4,"Naki" } } }
    };

	/// <summary>
	/// Returns the shared inner dictionary for the stage. It is not copied, so edits by a caller
	/// persist for all later reads. Iterate by key from 1 upward to keep line order, rather than
	/// relying on enumeration order.
	/// </summary>
	public Dictionary<int,string> GetStoryData(int _stageNumber)
    {
        return storySetting[_stageNumber];
    }

    public Dictionary<int,string> GetStoryFaceData(int _stageNumber)
    {
        return faceSetting[_stageNumber];
    }

}

/// <summary>
/// Holds one story line with its face name, the pair that a shared index selects from the two
/// tables above.
/// </summary>
public class StorySettingBase
{
    public string story;
    public string face;
}
