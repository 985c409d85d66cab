/*
 * Builds a fixed table of 37 game items keyed by the numbers 1 to 37, and hands out records that
 * combine each entry's fields with sprites from two public arrays that Unity serializes on the
 * component. GetItemData copies one table entry into a new ItemSettingBase and adds the itemSP and
 * itemGetSP elements found at the same index as the key. Some entries name a partner item and a
 * result. Items 9 and 10 point at each other and give 11, items 24 and 27 give 28, and items 5 and
 * 12 give 13. ItemSettingBase is the plain record used both for the table entries and for what
 * GetItemData returns.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// アイテムの図鑑を管理しているクラスです
/// </summary>
public class ItemSetting : MonoBehaviour {

    //itemSP = アイテム本体
    public Sprite[] itemSP;

    //itemGetSP = アイテム獲得の吹き出し
    public Sprite[] itemGetSP;

    //アイテム設定
    public Dictionary<int, ItemSettingBase> itemSetting = new Dictionary<int, ItemSettingBase>()
    {
        {1, new ItemSettingBase()
        {
            itemNumber = 1,
            itemName = "钥匙",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//1
        {2, new ItemSettingBase()
        {
            itemNumber = 2,
            itemName = "小板凳",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//2
        {3, new ItemSettingBase()
        {
            itemNumber = 3,
            itemName = "章鱼",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//3
        {4, new ItemSettingBase()
        {
            itemNumber = 4,
            itemName = "章鱼烧",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//4
        {5, new ItemSettingBase()
        {
            itemNumber = 5,
            itemName = "面包",
            itemText = "",
            face = "",
            isSynthesis = true,
            synthesisNumber = 12,
            completionNumber = 13
        }},//5
        {6, new ItemSettingBase()
        {
            itemNumber = 6,
            itemName = "面包",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//6
        {7, new ItemSettingBase()
        {
            itemNumber = 7,
            itemName = "面包",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//7
        {8, new ItemSettingBase()
        {
            itemNumber = 8,
            itemName = "面包",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//8
        {9, new ItemSettingBase()
        {
            itemNumber = 9,
            itemName = "胶水",
            itemText = "",
            face = "",
            isSynthesis = true,
            synthesisNumber = 10,
            completionNumber = 11
        }},//9
        {10, new ItemSettingBase()
        {
            itemNumber = 10,
            itemName = "猫搞坏的东西",
            itemText = "",
            face = "",
            isSynthesis = true,
            synthesisNumber = 9,
            completionNumber = 11
        }},//10
        {11, new ItemSettingBase()
        {
            itemNumber = 11,
            itemName = "神社的东西",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//11
        {12, new ItemSettingBase()
        {
            itemNumber = 12,
            itemName = "500日元",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = 5,
            completionNumber = 13
        }},//12
        {13, new ItemSettingBase()
        {
            itemNumber = 13,
            itemName = "除锈喷雾",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//13
        {14, new ItemSettingBase()
        {
            itemNumber = 14,
            itemName = "弹跳器",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//14
        {15, new ItemSettingBase()
        {
            itemNumber = 15,
            itemName = "蜂蜜",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//15
        {16, new ItemSettingBase()
        {
            itemNumber = 16,
            itemName = "厕纸",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//16
        {17, new ItemSettingBase()
        {
            itemNumber = 17,
            itemName = "红酒",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//17
        {18, new ItemSettingBase()
        {
            itemNumber = 18,
            itemName = "布",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//18
        {19, new ItemSettingBase()
        {
            itemNumber = 19,
            itemName = "塑料桶",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//19
        {20, new ItemSettingBase()
        {
            itemNumber = 20,
            itemName = "装了水的塑料桶",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//20
        {21, new ItemSettingBase()
        {
            itemNumber = 21,
            itemName = "小铲子",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//21
        {22, new ItemSettingBase()
        {
            itemNumber = 22,
            itemName = "双筒望远镜",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//22
        {23, new ItemSettingBase()
        {
            itemNumber = 23,
            itemName = "钥匙",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//23
        {24, new ItemSettingBase()
        {
            itemNumber = 24,
            itemName = "钓鱼竿",
            itemText = "",
            face = "",
            isSynthesis = true,
            synthesisNumber = 27,
            completionNumber = 28
        }},//24
        {25, new ItemSettingBase()
        {
            itemNumber = 25,
            itemName = "空罐子",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//25
        {26, new ItemSettingBase()
        {
            itemNumber = 26,
            itemName = "长靴",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//26
        {27, new ItemSettingBase()
        {
            itemNumber = 27,
            itemName = "传说中的鱼钩",
            itemText = "",
            face = "",
            isSynthesis = true,
            synthesisNumber = 24,
            completionNumber = 28
        }},//27
        {28, new ItemSettingBase()
        {
            itemNumber = 28,
            itemName = "传说中的钓鱼竿",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//28
        {29, new ItemSettingBase()
        {
            itemNumber = 29,
            itemName = "苹果",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//29
        {30, new ItemSettingBase()
        {
            itemNumber = 30,
            itemName = "牛奶",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//30
        {31, new ItemSettingBase()
        {
            itemNumber = 31,
            itemName = "小麦粉",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//31
        {32, new ItemSettingBase()
        {
            itemNumber = 32,
            itemName = "海螺",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//32
        {33, new ItemSettingBase()
        {
            itemNumber = 33,
            itemName = "黄油",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//33
        {34, new ItemSettingBase()
        {
            itemNumber = 34,
            itemName = "苹果派",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//34
        {35, new ItemSettingBase()
        {
            itemNumber = 35,
            itemName = "驱猫喷雾",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//35
        {36, new ItemSettingBase()
        {
            itemNumber = 36,
            itemName = "药剂",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//36
        {37, new ItemSettingBase()
        {
            itemNumber = 37,
            itemName = "鬼脚图",
            itemText = "",
            face = "",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        }},//37
    };

    //アイテム設定_海外
    public Dictionary<int, ItemSettingBase> itemSetting_Overseas = new Dictionary<int, ItemSettingBase>()
    {
        
    };
    
    //アイテムのデータを取得するメソッド
    public ItemSettingBase GetItemData(int itemID)
    {
        // A new record is built and filled field by field on each call, so a caller that edits the
        // returned object leaves the table entry unchanged. Only its Sprite fields still refer to
        // the same objects held in itemSP and itemGetSP. An itemID outside 1 to 37, such as 0 or
        // 38, is not a key of itemSetting, so the first dictionary lookup throws
        // KeyNotFoundException and nothing is returned.
        ItemSettingBase itemSettingBase = new ItemSettingBase();

        //言語環境によって設定する
        if (Initializer.language == "Japanese" || Initializer.language != "Japanese")
        {
            //リストの設定
            itemSettingBase.itemNumber = itemSetting[itemID].itemNumber;
            // Each entry's itemNumber equals its key, so the copied number matches itemID. Names
            // repeat across entries: 5 to 8 share one, and so do 1 and 23. Items must therefore be
            // told apart by number, not by itemName.
            itemSettingBase.itemName = itemSetting[itemID].itemName;
            itemSettingBase.itemText = itemSetting[itemID].itemText;
            // The sprite arrays are indexed directly by the item ID rather than by ID minus one,
            // so element 0 is never reached here. Both arrays need at least 38 elements for ID 37
            // to work, and a shorter array throws IndexOutOfRangeException. Example: itemID 5
            // reads itemSP[5], the sixth sprite.
            itemSettingBase.itemImage = itemSP[itemID];
            // itemGetSP uses the same numbering as itemSP, so the two arrays must stay aligned
            // element by element for an item's image and its get image to belong together.
            itemSettingBase.itemGetImage = itemGetSP[itemID];
            itemSettingBase.face = itemSetting[itemID].face;
            // isSynthesis, synthesisNumber and completionNumber are copied as separate values, and
            // entries with no pairing hold false, -1 and -1. Example: itemID 9 yields true, 10 and
            // 11, and itemID 10 yields the mirror values true, 9 and 11, so either item of the
            // pair names the same result.
            itemSettingBase.isSynthesis = itemSetting[itemID].isSynthesis;
            itemSettingBase.synthesisNumber = itemSetting[itemID].synthesisNumber;
            // completionNumber is itself a key of itemSetting, so a caller can pass it back into
            // GetItemData to fetch the resulting item, e.g. 28 after items 24 and 27.
            itemSettingBase.completionNumber = itemSetting[itemID].completionNumber;
        }
        else
        {
            //リストの設定_海外版
            itemSettingBase.itemNumber = itemSetting_Overseas[itemID].itemNumber;
            itemSettingBase.itemName = itemSetting_Overseas[itemID].itemName;
            itemSettingBase.itemText = itemSetting_Overseas[itemID].itemText;
            // This branch also takes its sprites from itemSP and itemGetSP, so only the text and
            // synthesis fields depend on which dictionary is read.
            itemSettingBase.itemImage = itemSP[itemID];
            itemSettingBase.itemGetImage = itemGetSP[itemID];
            itemSettingBase.face = itemSetting_Overseas[itemID].face;
            itemSettingBase.isSynthesis = itemSetting_Overseas[itemID].isSynthesis;
            itemSettingBase.synthesisNumber = itemSetting_Overseas[itemID].synthesisNumber;
            itemSettingBase.completionNumber = itemSetting_Overseas[itemID].completionNumber;
        }

        // The returned record is never null; bad IDs surface as exceptions from the lookups above
        // instead.
        return itemSettingBase;
    }
}

//情報を格納するクラス
public class ItemSettingBase
{
    //アイテム番号
    public int itemNumber;
    //アイテム名
    public string itemName;
    //アイテムの情報
    public string itemText;
    //アイテム画像
    public Sprite itemImage;
    //アイテム獲得画像
    public Sprite itemGetImage;
    //アイテムの見た目
    public string face;
    //アイテムが合成かどうか
    public bool isSynthesis;
    //合成に必要なアイテムの番号
    public int synthesisNumber;
    //出来上がったもの
    public int completionNumber;
}
