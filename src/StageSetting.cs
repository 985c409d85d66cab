/*
 * Stage data lives in static tables keyed by stage number. Each stage has one StageSettingBase,
 * and a second table holds that stage's story lines keyed by their order. GetStageData hands out a
 * copy of one entry. GetStageDataList cuts the table into pages of StageSelectManager.maxList
 * entries, and GetMaxPage counts those pages with the same page size. Because the tables are
 * static, every StageSetting instance reads and writes the same data. A stage number missing from
 * a table makes these lookups throw KeyNotFoundException.
 */
using System.Collections.Generic;
using UnityEngine;

public class StageSetting : MonoBehaviour//各ステージの詳細設定を格納している
{

    /// <summary>
    /// Keys run 1 to 15 without gaps, and each key equals its entry's stageNumber. The paging code
    /// depends on both facts: it uses Count as the highest key and builds keys by counting up from
    /// 1. shopNumber repeats across stages (stages 2 and 3 both use 2), so it cannot serve as a
    /// key.
    /// </summary>
    public static Dictionary<int, StageSettingBase> stageSetting = new Dictionary<int, StageSettingBase>
  {
	{1,new StageSettingBase(){stageNumber=1,shopNumber=1,request="想要一张桌子喵",hint="不只有一个房间。",answer="隔壁的房间里有。",clear="非常感谢喵～",breadName ="面包1",breadDescription="面包1的说明"} },
    {2,new StageSettingBase(){stageNumber=2,shopNumber=2,request="想要一把扇子喵",hint="桌子上的果盘下有一把钥匙。",answer="从外面的仓库里取来板凳，在冰箱前使用板凳打开高处的柜子。",clear="成功的散发出了香味喵～",breadName ="面包2",breadDescription="面包2的说明"} },
    {3,new StageSettingBase(){stageNumber=3,shopNumber=2,request="寻找小老鼠君喵",hint="小老鼠君在公园里。它很想要章鱼烧。",answer="章鱼在厕所旁边的草丛里。",clear="真是不擅长思考喵～",breadName ="面包3",breadDescription="面包3的说明"} },
    {4,new StageSettingBase(){stageNumber=4,shopNumber=3,request="想寻找4个人来试吃喵",hint="请用房间桌子上的胶水将被神社前的猫弄坏掉的物品修好。。",answer="将面包送给「神社前的猫」「店里的老奶奶」「垃圾桶中的猫」后，海边的大门前会出现一只猫。",clear="偷吃是禁止的喵～",breadName ="面包4",breadDescription="面包4的说明"} },
    {5,new StageSettingBase(){stageNumber=5,shopNumber=4,request="请把仓库里的锤子取来喵",hint="店里有除锈喷雾。解开房间里小猪储蓄罐的谜题后可以购买。",answer="谜题的答案是仓库前花的数目。「红色 2」「蓝色 1」「黄色 3」。",clear="猫咪也是可以使用锤子的喵",breadName ="面包5",breadDescription="面包5的说明"} },
    {6,new StageSettingBase(){stageNumber=6,shopNumber=5,request="找到遮阳伞喵",hint = "垃圾桶旁边的长椅后有弹跳器。把弹跳器送给倒在跳床旁的猫。",answer="栅栏门的谜题是猫咪跳跃的高度。按照「红色 上」「蓝色 下」「绿色 中间」的位置调整按钮。",clear = "使用遮阳伞可以在空中飞吗喵？",breadName="面包6",breadDescription="面包6的说明"} },
    {7,new StageSettingBase(){stageNumber=7,shopNumber=6,request="去请求帮忙喵",hint="厕所里有一只强大的猫、但是它需要手纸。请解开放有小猪储蓄罐的柜子的谜题。与垃圾箱里的猫和神社的猫对话。房间果盘下的信纸是提示。",answer="打开洗碗池下柜子的门拿到蜂蜜。在神社的树洞中使用蜂蜜。醉了的虫子的大小就是答案。共有四种大小，按照「(大)三角・方块・星星・圆(小)」的顺序来解答。",clear = "我以前也很坏喵～",breadName="面包7",breadDescription="面包7的说明"} },
    {8,new StageSettingBase(){stageNumber=8,shopNumber=7,request="想买围裙喵",hint="前往栈桥会有发现一只正在寻找红酒的猫。可以从垃圾桶中的猫那里得到红酒。要解开海边栅栏门前木箱的谜题，请注意边框的颜色。",answer="根据红酒瓶的颜色和边框的颜色得到答案「1735」。将布交给店里的老奶奶。",clear = "向往着厨师的帽子",breadName="面包8",breadDescription="面包8的说明"} },
    {9,new StageSettingBase(){stageNumber=9,shopNumber=8,request="请寻找车的钥匙喵",hint="钥匙在公园的排水沟里，但是取不出来。海边的栅栏门前有一个垃圾箱，要得到上面谜题的提示需要注意猫咪们的对话。",answer="有一只猫说会停水直到晚上8点15分。将谜题的字母倒着读就是「pm」。倒着读答案就是「5180」。得到塑料桶后在海边使用。在排水沟旁使用装满海水的塑料桶。",clear = "脚够不到油门・・・",breadName="面包9",breadDescription="面包9的说明"} },
    {10,new StageSettingBase(){stageNumber=10,shopNumber=9,request="想要油漆喵",hint="和栈桥的黑猫进行对话。垃圾箱里的猫说的「第三步足迹」就是沙滩上猫的足迹。得到沙滩上的小铲子后试着挖掘一下。",answer="拿到石狮子口中的双筒望远镜后，对着章鱼烧店铺后面的飞艇使用。房间洗碗池下面的柜子的谜题答案是「FOUR」。在院子里的仙人掌下方使用小铲子后，得到钥匙。将钥匙交给栈桥的黑猫。",clear = "感觉成为了艺术家喵",breadName="面包10",breadDescription="面包10的说明"} },
    {11,new StageSettingBase(){stageNumber=11,shopNumber=10,request="想要在海里钓鱼喵",hint="钓鱼竿在厕所里。试着在栈桥钓鱼。钓鱼竿不限使用次数。",answer="使用钓鱼竿钓两次鱼。第二次会得到长靴，把它交给海边的猫。将「传说中的鱼钩」和「钓鱼竿」合成出传说中的钓鱼竿之后，再用它进行钓鱼。",clear = "钓鱼是不使用道具潜水喵",breadName="面包11",breadDescription="面包11的说明"} },
    {12,new StageSettingBase(){stageNumber=12,shopNumber=10,request="抓住海鸥喵！",hint="点击在商店前的海鸥后它会向公园方向逃走。海鸥会躲在很多地方试着找一找吧。",answer="1厕所旁的草丛里　2长椅后面的树洞里　3章鱼烧店的台布下面　4许多海鸥中的右下角",clear = "使用四肢的时候会快速移动喵",breadName="面包12",breadDescription="面包12的说明"} },
    {13,new StageSettingBase(){stageNumber=13,shopNumber=11,request="想要购买调味料喵",hint="本关需要收集制做苹果派的材料。食谱贴在冰箱上。将收集到的材料放进烤箱上面的盆里。洗碗池下面的柜子有谜题，谜题的提示在公园的厕所那里。",answer="1「苹果」在房间的果盘里　2「小麦粉」在章鱼烧店　3「蜂蜜」在洗碗池下面的柜子里。谜题的答案是「蓝・黄・红」　4从沙滩上得到海螺后，在神社使用就会有猫出现，将从冰箱里拿出的牛奶交给它，会得到「黄油」",clear = "喜欢咖喱配馕的吃法喵",breadName="面包13",breadDescription="面包13的说明"} },
    {14,new StageSettingBase(){stageNumber=14,shopNumber=11,request="想要一口大锅喵",hint="帮助沙滩上的海龟。章鱼烧店和猫咪们的对话中会有神社谜题的提示。",answer="神社谜题的答案是「左边的猫是红色」「中间的猫是黄色」「右边的猫是黑色」。对凶恶的猫使用驱猫喷雾。会变化的画的答案是「虾」。使用答案打开店铺的箱子",clear = "怕烫是治不好的喵",breadName="面包14",breadDescription="面包14的说明"} },
    {15,new StageSettingBase(){stageNumber=15,shopNumber=12,request="需要抓住小偷喵",hint="和垃圾桶里的猫对话得到「鬼脚图」。和每个猫进行对话。",answer="根据鬼脚图的号码顺序对应猫咪们的对话，可以从中得到暗号「石狮子八次」。点击神社前的石狮子八次。",clear = "喜欢被称作名侦探喵",breadName="面包15",breadDescription="面包15的说明"} }
  };

    //海外
    public static Dictionary<int, StageSettingBase> stageSetting_Overseas = new Dictionary<int, StageSettingBase>();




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


    /// <summary>
    /// Builds a new object and copies all eight fields into it. A caller that reassigns fields on
    /// the result leaves the shared static entry unchanged. Any field added to StageSettingBase
    /// must also be copied here, or the copy will carry its default value.
    /// </summary>
    public StageSettingBase GetStageData(int _stage)
    {
        StageSettingBase s = new StageSettingBase();
        // Each field repeats the dictionary lookup, and a missing stage throws
        // KeyNotFoundException here before any field is set.
        s.stageNumber = stageSetting[_stage].stageNumber;
        s.shopNumber = stageSetting[_stage].shopNumber;
        s.request = stageSetting[_stage].request;
        s.hint = stageSetting[_stage].hint;
        s.answer = stageSetting[_stage].answer;
        s.clear = stageSetting[_stage].clear;
        s.breadName = stageSetting[_stage].breadName;
        s.breadDescription = stageSetting[_stage].breadDescription;
        return s;
    }

    public Dictionary<int,StageSettingBase> GetStageDataList(int page)
    {
        // First stage number on a 1-based page. With maxList 6, page 1 starts at 1, page 2 at 7
        // and page 3 at 13; page 0 or below gives a start below 1, which no key matches, so
        // stageSetting[i] throws.
        int stageNumber = StageSelectManager.maxList * (page - 1)+1;
        // The result is a new dictionary, so adding or removing keys in it cannot alter
        // stageSetting. The StageSettingBase objects themselves are shared, not copied.
        Dictionary<int, StageSettingBase> retStage = new Dictionary<int, StageSettingBase>();
        // The loop covers at most maxList consecutive stage numbers starting at the page's first
        // number. If maxList is 6, page 3 tries 13 through 18. The break stops at 16, so that page
        // holds 13, 14 and 15.
        for(int i = stageNumber; i <= stageNumber + (StageSelectManager.maxList-1); i++)
        {
            // Stops at the table size, so a last partial page holds fewer entries. This treats
            // Count as the highest stage number and so assumes keys run 1..N with no gaps; a gap
            // would make stageSetting[i] throw KeyNotFoundException.
            if (i > stageSetting.Count) break;
            // Indexing rather than Add keeps this from throwing on a repeated key, though the loop
            // never repeats one.
            retStage[i] = stageSetting[i];
        }


        return retStage;
    }

    //ページ数
    public static int GetMaxPage()
    {
        // Counts entries, so the page count follows the table size with no separate constant to
        // keep in step.
        int result = stageSetting.Count;

        // Ceiling division: add one page when entries are left over. With 15 stages and a page
        // size of 6, 15 % 6 is 3, so the result is 15 / 6 + 1 = 3. With 12 stages it is exactly 2.
        // A page size of 0 throws DivideByZeroException.
        if (result % StageSelectManager.maxList == 0)
        {
            result = result / StageSelectManager.maxList;
        }
        else
        {
            result = result / StageSelectManager.maxList + 1;
        }
        
        return result;
    }

    /// <summary>
    /// Returns the inner dictionary itself, not a copy, so a caller that edits it changes the lines
    /// every later caller sees. This reads StageSetting's own storySetting, which is a separate
    /// object from StorySetting.storySetting even though the text matches.
    /// </summary>
    public Dictionary<int,string> GetStoryData(int _stageNumber)
    {
        return storySetting[_stageNumber];
    }


}

/// <summary>
/// A plain field holder with no logic. The stageSetting table fills all eight fields through object
/// initializers, so a new field stays at its default unless every entry sets it.
/// </summary>
public class StageSettingBase
{

    public int stageNumber;//ステージナンバー
    /// <summary>
    /// Several stages share a shop number, so this groups stages by shop; it does not identify one.
    /// </summary>
    public int shopNumber;//商店ナンバー
    public string request;//挑戦内容
    public string hint;//ゲームに対するヒント
    public string answer;//回答
    public string clear;//クリア時の商品との会話
    public string breadName;//パン名
    public string breadDescription;//パンの説明

}
