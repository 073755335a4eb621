/*
 * Loads the item table and two chest tables from JSON text assets, converts their all-string
 * records into typed objects, and keeps them in static lists and dictionaries for the rest of the
 * program. InitData runs the load in a fixed order: ItemDataRead fills the master item list,
 * GetCategoryData sorts that list into per-category lists, and ChestInfoRead builds the
 * tag-to-odds dictionaries. On the master client, InitChestData then uses those category lists and
 * a chest dictionary to roll random contents for each chest. It packs the result into one
 * delimited string and hands it to SynchronizeChestData. ManagerDataKit separately stores two game
 * settings in PlayerPrefs.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Raw item record exactly as LitJson reads it from the Items table, with every column held as a
/// string so that blank cells can be told apart before parsing.
/// </summary>
public class ItemDataString
{
    public string Tag = string.Empty;
    public string SubTag = string.Empty;
    public string Id = string.Empty;
    public string Name = string.Empty;
    public string Icon = string.Empty;
    public string Damage = string.Empty;
    public string Defense = string.Empty;
    public string Durability = string.Empty;
    public string AttackSpeed = string.Empty;
    public string Hp = string.Empty;
    public string IapTag = string.Empty;
    public string IapNum = string.Empty;
    public string IapPrice = string.Empty;
    public string ProfessionalItems = string.Empty;
    public string Comments = string.Empty;
    public string Description = string.Empty;
}

/// <summary>
/// Typed form of one item row; a field whose source cell was empty keeps the initializer value
/// shown here.
/// </summary>
public class ItemData
{
    public string Tag = string.Empty;
    public string SubTag = string.Empty;
    public short Id;
    public string Name = string.Empty;
    public string Icon = string.Empty;
    public int Damage;
    public int Defense;
    public int Durability;
    /// <summary>
    /// Stays 1 rather than 0 when the table leaves AttackSpeed blank.
    /// </summary>
    public float AttackSpeed = 1f;
    public int Hp;
    /// <summary>
    /// Starts as "0", but the converter copies the source IapTag as it is, so a blank cell becomes
    /// an empty string, not "0".
    /// </summary>
    public string IapTag = "0";
    public int IapNum;
    public int IapPrice;
    public string ProfessionalItems = string.Empty;
    public string Comments = string.Empty;
    public string Description = string.Empty;
}

/// <summary>
/// Raw chest odds row; Probability, Min and Max arrive as strings and are parsed by
/// ConvertChestInfoStringToChestInfo.
/// </summary>
public class ChestInfoString
{
    public string Tag = string.Empty;
    public string Probability = string.Empty;
    public string Min = string.Empty;
    public string Max = string.Empty;
    public string Comments = string.Empty;

}

/// <summary>
/// Typed chest row: Probability is a percentage and Min and Max bound how many items of this Tag a
/// chest may receive.
/// </summary>
public class ChestInfo
{
    public string Tag = string.Empty;
    public int Probability;
    public int Min;
    public int Max;
    public string Comments = string.Empty;
}

/// <summary>
/// Static store shared by every caller; nothing here is per-instance, so the lists are filled once
/// per process through InitData.
/// </summary>
public class GameDataKit
{
    /// <summary>
    /// Every converted item, in table order; the category lists below hold references to these same
    /// objects, not copies.
    /// </summary>
    public static List<ItemData> allItemDataList = new List<ItemData>();

    /// <summary>
    /// Kept after loading so index i here lines up with index i in allItemDataList.
    /// </summary>
    public static ItemDataString[] allItemDataString;


    public static List<ChestInfo> chestInfoList = new List<ChestInfo>();

    /// <summary>
    /// Maps a chest row Tag to {Probability, Min, Max} in that order; InitChestData reads slots
    /// [0], [1] and [2] by this layout.
    /// </summary>
    public static Dictionary<string, int[]> chestInfoDic = new Dictionary<string, int[]>();

    public static ChestInfoString[] chestInfoString;


    public static List<ChestInfo> chestInfoList2 = new List<ChestInfo>();

    /// <summary>
    /// Same layout as chestInfoDic, built from the second chest table so callers can pass either
    /// one to InitChestData.
    /// </summary>
    public static Dictionary<string, int[]> chestInfoDic2 = new Dictionary<string, int[]>();

    public static ChestInfoString[] chestInfoString2;


    /// <summary>
    /// Null until InitChestData runs on the master client; afterwards element i holds the slots
    /// rolled for chest i.
    /// </summary>
    public static List<ChestSlotData>[] chestDataListArray = null;

    public static List<ItemData> weaponDataList = new List<ItemData>();

    public static List<ItemData> armorDataList = new List<ItemData>();

    public static List<ItemData> foodDataList = new List<ItemData>();

    public static List<ItemData> skillDataList = new List<ItemData>();

    public static List<ItemData> jobDataList = new List<ItemData>();

    /// <summary>
    /// The SubTag lists from here to diamondArmorDataList are the pools InitChestData draws random
    /// chest items from.
    /// </summary>
    public static List<ItemData> woodenWeaponDataList = new List<ItemData>();

    public static List<ItemData> goldenWeaponDataList = new List<ItemData>();

    public static List<ItemData> ironWeaponDataList = new List<ItemData>();

    public static List<ItemData> diamondWeaponDataList = new List<ItemData>();

    public static List<ItemData> leatherArmorDataList = new List<ItemData>();

    public static List<ItemData> goldenArmorDataList = new List<ItemData>();

    public static List<ItemData> chainmailArmorDataList = new List<ItemData>();

    public static List<ItemData> ironArmorDataList = new List<ItemData>();

    public static List<ItemData> diamondArmorDataList = new List<ItemData>();

    /// <summary>
    /// Items whose IapTag is exactly "1", gathered while the table is read.
    /// </summary>
    public static List<ItemData> iapDataList = new List<ItemData>();

    /// <summary>
    /// Single item references, not lists: if several rows carry the same Tag, the row that comes
    /// last in the table is the one kept.
    /// </summary>
    public static ItemData snowballData;

    public static ItemData arrowData;

    // GetSkillItemData
    public static ItemData GetSkillItemData(short id)
    {
        // Linear scan returning the first skill whose Id matches.
        for (var i = 0;i < skillDataList.Count; i++)
        {
            if (id == skillDataList[i].Id)
            {
                return skillDataList[i];
            }
        }
        // Null signals no skill with this Id, so callers must check before using the result.
        return null;
    }

    // GetFoodItemData
    public static ItemData GetFoodItemData(short id)
    {
        for (var i = 0; i < foodDataList.Count; i++)
        {
            if (id == foodDataList[i].Id)
            {
                return foodDataList[i];
            }
        }
        return null;
    }

    // GetProfessionalForJobWithID
    public static string GetProfessionalForJobWithID(int id)
    {
        for (var i = 0;i < jobDataList.Count; i++)
        {
            // The int argument is narrowed to short before comparing, so values outside the short
            // range wrap; for example 65537 becomes 1 and would match the job with Id 1.
            if ((short)id == jobDataList[i].Id)
            {
                return jobDataList[i].ProfessionalItems;
            }
        }
        // A missing job gives an empty string rather than null.
        return string.Empty;
    }

    // WeaponIDtoString
    public static string WeaponIDtoString(short id)
    {
        // Returns the Name of the first weapon with this Id, or null if none matches.
        for (var i = 0; i < weaponDataList.Count; i++)
        {
            if (id == weaponDataList[i].Id)
            {
                return weaponDataList[i].Name;
            }
        }
        return null;
    }

    // GetWeaponAttack
    public static int GetWeaponAttack(short id)
    {
        for (var i = 0; i < weaponDataList.Count; i++)
        {
            if (id == weaponDataList[i].Id)
            {
                return weaponDataList[i].Damage;
            }
        }
        // A missing weapon yields 1, not 0, so unknown ids still report a damage value of 1.
        return 1;
    }

    // GetWeaponItemData
    public static ItemData GetWeaponItemData(short id)
    {
        for (var i = 0; i < weaponDataList.Count; i++)
        {
            if (id == weaponDataList[i].Id)
            {
                return weaponDataList[i];
            }
        }
        return null;
    }

    // GetArmorItemData
    public static ItemData GetArmorItemData(short id)
    {
        for (var i = 0; i < armorDataList.Count; i++)
        {
            if (id == armorDataList[i].Id)
            {
                return armorDataList[i];
            }
        }
        return null;
    }

    // GetItemData
    public static ItemData GetItemData(short id)
    {
        // Searches weapon, armor, food, skill and job lists in that order, then the full list;
        // when two items share an Id, the one in the earlier category is returned.
        for (var i = 0; i < weaponDataList.Count; i++)
        {
            if (id == weaponDataList[i].Id)
            {
                return weaponDataList[i];
            }
        }
        for (var j = 0; j < armorDataList.Count; j++)
        {
            if (id == armorDataList[j].Id)
            {
                return armorDataList[j];
            }
        }
        for (var k = 0; k < foodDataList.Count; k++)
        {
            if (id == foodDataList[k].Id)
            {
                return foodDataList[k];
            }
        }
        for (var l = 0; l < skillDataList.Count; l++)
        {
            if (id == skillDataList[l].Id)
            {
                return skillDataList[l];
            }
        }
        for (var m = 0; m < jobDataList.Count; m++)
        {
            if (id == jobDataList[m].Id)
            {
                return jobDataList[m];
            }
        }
        // Catches items whose Tag fell into none of the category lists above, such as SnowBall or
        // Arrow rows.
        for (var n = 0;n < allItemDataList.Count; n++)
        {
            if (id == allItemDataList[n].Id)
            {
                return allItemDataList[n];
            }
        }
        return null;
    }

    // InitData
    public static void InitData()
    {
        // The guard keys on the item list, so once items are loaded later calls return at once; if
        // the table produced no items, a second call would run all three steps again.
        if (allItemDataList.Count > 0)
        {
            return;
        }
        // Order matters: GetCategoryData reads allItemDataList, so the item table must be read
        // first.
        ItemDataRead();
        GetCategoryData();
        ChestInfoRead();
    }

    // ItemDataRead
    public static void ItemDataRead()
    {
        // Loads from a Resources folder; if the asset is absent the as-cast gives null and reading
        // text on the next line throws.
        TextAsset textAsset = Resources.Load("SourceDataDocuments/Items") as TextAsset;
        string content = textAsset.text;
        // LitJson maps each JSON object onto an ItemDataString by matching its field names.
        allItemDataString = JsonMapper.ToObject<ItemDataString[]>(content);
        for (int index = 0; index < allItemDataString.Length; index++)
        {
            allItemDataList.Add(ConvertItemDataStringToItemData(allItemDataString[index]));
            // allItemDataList[index] is the item just added only because the list starts empty,
            // which InitData's guard ensures.
            if (allItemDataList[index].IapTag == "1")
            {
                iapDataList.Add(allItemDataList[index]);
            }
        }
        // 释放资源
        Resources.UnloadAsset(textAsset);
    }

    /// <summary>
    /// Copies string fields across and parses numeric ones; a null record yields an ItemData
    /// holding only its default values.
    /// </summary>
    private static ItemData ConvertItemDataStringToItemData(ItemDataString itemDataString)
    {
        ItemData itemData=new ItemData();
        if (itemDataString != null)
        {
            itemData.Tag = itemDataString.Tag;
            itemData.SubTag = itemDataString.SubTag;
            // Empty cells are skipped so the field keeps its default; any other text must parse,
            // or short.Parse and int.Parse throw and stop the whole load.
            if (itemDataString.Id != string.Empty)
            {
                itemData.Id = short.Parse(itemDataString.Id);
            }
            itemData.Name = itemDataString.Name;
            itemData.Icon = itemDataString.Icon;
            if (itemDataString.Damage != string.Empty)
            {
                itemData.Damage = int.Parse(itemDataString.Damage);
            }
            if (itemDataString.Defense != string.Empty)
            {
                itemData.Defense = int.Parse(itemDataString.Defense);
            }
            if (itemDataString.Durability != string.Empty)
            {
                itemData.Durability = int.Parse(itemDataString.Durability);
            }
            if (itemDataString.AttackSpeed != string.Empty)
            {
                // The table writes a decimal point whatever the device's locale.
                itemData.AttackSpeed = float.Parse(itemDataString.AttackSpeed, System.Globalization.CultureInfo.InvariantCulture);
            }
            if (itemDataString.Hp != string.Empty)
            {
                itemData.Hp = int.Parse(itemDataString.Hp);
            }
            // Copied without a check, unlike the numeric fields.
            itemData.IapTag = itemDataString.IapTag;
            if (itemDataString.IapNum != string.Empty)
            {
                itemData.IapNum = int.Parse(itemDataString.IapNum);
            }
            if (itemDataString.IapPrice != string.Empty)
            {
                itemData.IapPrice = int.Parse(itemDataString.IapPrice);
            }
            itemData.ProfessionalItems = itemDataString.ProfessionalItems;
            itemData.Comments = itemDataString.Comments;
            itemData.Description = itemDataString.Description;
        }
        return itemData;
    }

    // ChestInfoRead
    public static void ChestInfoRead()
    {
        TextAsset textAsset = Resources.Load("SourceDataDocuments/Chest1") as TextAsset;
        string content = textAsset.text;
        // Rows of the first chest table; each becomes a ChestInfo and a dictionary entry keyed by
        // Tag.
        chestInfoString = JsonMapper.ToObject<ChestInfoString[]>(content);

        for (var i = 0; i < chestInfoString.Length; i++)
        {
            chestInfoList.Add(ConvertChestInfoStringToChestInfo(chestInfoString[i]));
            // Dictionary.Add throws if two rows share a Tag, so each Tag must appear once per
            // table.
            chestInfoDic.Add(chestInfoList[i].Tag, new int[]
            {
                chestInfoList[i].Probability,
                chestInfoList[i].Min,
                chestInfoList[i].Max
            });
        }
        Resources.UnloadAsset(textAsset);

        // Second table, handled exactly like the first but stored in the chestInfo...2 fields.
        TextAsset textAsset2 = Resources.Load("SourceDataDocuments/Chest2") as TextAsset;
        string content2 = textAsset2.text;
        chestInfoString2 = JsonMapper.ToObject<ChestInfoString[]>(content2);
        for (var j = 0; j < chestInfoString2.Length; j++)
        {
            chestInfoList2.Add(ConvertChestInfoStringToChestInfo(chestInfoString2[j]));
            chestInfoDic2.Add(chestInfoList2[j].Tag, new int[]
            {
                chestInfoList2[j].Probability,
                chestInfoList2[j].Min,
                chestInfoList2[j].Max
            });
        }
        Resources.UnloadAsset(textAsset2);
    }

    /// <summary>
    /// Parses Probability, Min and Max when present; blank cells leave them at 0, which gives that
    /// Tag a zero percent chance in InitChestData.
    /// </summary>
    private static ChestInfo ConvertChestInfoStringToChestInfo(ChestInfoString chestInfoString)
    {
        ChestInfo chestInfor = new ChestInfo();
        if (chestInfoString != null)
        {
            chestInfor.Tag = chestInfoString.Tag;
            if (chestInfoString.Probability != string.Empty)
            {
                chestInfor.Probability = int.Parse(chestInfoString.Probability);
            }
            if (chestInfoString.Min != string.Empty)
            {
                chestInfor.Min = int.Parse(chestInfoString.Min);
            }
            if (chestInfoString.Max != string.Empty)
            {
                chestInfor.Max = int.Parse(chestInfoString.Max);
            }
            chestInfor.Comments = chestInfoString.Comments;
        }
        return chestInfor;
    }

    // GetCategoryData
    public static void GetCategoryData()
    {
        // Each item can land in one Tag list and, independently, in one SubTag list; for example a
        // row tagged Weapon with SubTag IronWeapon goes into both weaponDataList and
        // ironWeaponDataList.
        for (int i = 0; i < allItemDataList.Count; i++)
        {
            // Matching is exact and case-sensitive; a Tag not listed here puts the item in no Tag
            // list, though it stays reachable through allItemDataList.
            switch (allItemDataList[i].Tag)
            {
                case "Weapon":
                    weaponDataList.Add(allItemDataList[i]);
                    break;
                case "Armor":
                    armorDataList.Add(allItemDataList[i]);
                    break;
                case "Skills":
                    skillDataList.Add(allItemDataList[i]);
                    break;
                case "Job":
                    jobDataList.Add(allItemDataList[i]);
                    break;
                case "Foods":
                    foodDataList.Add(allItemDataList[i]);
                    break;
                case "SnowBall":
                    snowballData = allItemDataList[i];
                    break;
                case "Arrow":
                    arrowData = allItemDataList[i];
                    break;
                default:
                    break;
            }
            // Evaluated for every item regardless of the Tag result above.
            switch (allItemDataList[i].SubTag)
            {
                case "WoodenWeapon":
                    woodenWeaponDataList.Add(allItemDataList[i]);
                    break;
                case "GoldenWeapon":
                    goldenWeaponDataList.Add(allItemDataList[i]);
                    break;
                case "IronWeapon":
                    ironWeaponDataList.Add(allItemDataList[i]);
                    break;
                case "DiamondWeapon":
                    diamondWeaponDataList.Add(allItemDataList[i]);
                    break;
                case "LeatherArmor":
                    leatherArmorDataList.Add(allItemDataList[i]);
                    break;
                case "GoldenArmor":
                    goldenArmorDataList.Add(allItemDataList[i]);
                    break;
                case "ChainmailArmor":
                    chainmailArmorDataList.Add(allItemDataList[i]);
                    break;
                case "IronArmor":
                    ironArmorDataList.Add(allItemDataList[i]);
                    break;
                case "DiamondArmor":
                    diamondArmorDataList.Add(allItemDataList[i]);
                    break;
                default:
                    break;
            }
        }
    }

    // InitChestData
    public static void InitChestData(int chestNum, Dictionary<string, int[]> chestInfoDicArg)
    {
        // Only the master client rolls chest contents; other clients do nothing here.
        if (PhotonNetwork.isMasterClient)
        {
            // A fresh array each call, so results from a previous call are replaced.
            chestDataListArray = new List<ChestSlotData>[chestNum];
            for (int i = 0; i < chestDataListArray.Length; i++)
            {
                if (chestDataListArray[i] == null)
                {
                    chestDataListArray[i] = new List<ChestSlotData>();
                }
                else
                {
                    chestDataListArray[i].Clear();
                }
                // The last chest is not rolled: it gets one slot for each skill item, in
                // skillDataList order.
                if (i == chestDataListArray.Length - 1)
                {
                    for (int j = 0; j < skillDataList.Count; j++)
                    {
                        ChestSlotData chestSlotData = new ChestSlotData();
                        chestSlotData.count = 1;
                        chestSlotData.id = skillDataList[j].Id;
                        // Slot numbers are the slot's position in its chest, 0, 1, 2 and so on,
                        // stored as a byte.
                        chestSlotData.slot = (byte)chestDataListArray[i].Count;
                        chestDataListArray[i].Add(chestSlotData);
                    }
                }
                else
                {
                    // Random.Range over ints excludes the upper bound, giving 0 to 9999; with
                    // Probability 25 the threshold is 2500, so the roll passes 2500 times in
                    // 10000, that is 25 percent.
                    if (Random.Range(0, 10000) < 100 * chestInfoDicArg["WoodenWeapon"][0])
                    {
                        // Adding 1 makes Max inclusive: with Min 1 and Max 3 the count is 1, 2 or
                        // 3.
                        int num = Random.Range(chestInfoDicArg["WoodenWeapon"][1], chestInfoDicArg["WoodenWeapon"][2] + 1);
                        List<int> list = new List<int>();
                        for (int k = 0; k < num; k++)
                        {
                            int index;
                            // Redraws until the index is new, so a chest holds each wooden weapon
                            // at most once; this loop only ends if the count drawn does not exceed
                            // the list size. The eight blocks below repeat this pattern for the
                            // other SubTag pools.
                            do
                            {
                                index = Random.Range(0, woodenWeaponDataList.Count);
                            } while (list.Contains(index));
                            list.Add(index);
                            ChestSlotData chestSlotData2 = new ChestSlotData();
                            chestSlotData2.count = 1;
                            chestSlotData2.id = woodenWeaponDataList[index].Id;
                            chestSlotData2.slot = (byte)chestDataListArray[i].Count;
                            chestDataListArray[i].Add(chestSlotData2);
                        }
                    }
                    if (Random.Range(0, 10000) < 100 * chestInfoDicArg["GoldenWeapon"][0])
                    {
                        int num2 = Random.Range(chestInfoDicArg["GoldenWeapon"][1], chestInfoDicArg["GoldenWeapon"][2] + 1);
                        List<int> list2 = new List<int>();
                        for (int l = 0; l < num2; l++)
                        {
                            int index2;
                            do
                            {
                                index2 = Random.Range(0, goldenWeaponDataList.Count);
                            } while (list2.Contains(index2));
                            list2.Add(index2);
                            ChestSlotData chestSlotData3 = new ChestSlotData();
                            chestSlotData3.count = 1;
                            chestSlotData3.id = goldenWeaponDataList[index2].Id;
                            chestSlotData3.slot = (byte)chestDataListArray[i].Count;
                            chestDataListArray[i].Add(chestSlotData3);
                        }
                    }
                    if (Random.Range(0, 10000) < 100 * chestInfoDicArg["IronWeapon"][0])
                    {
                        int num3 = Random.Range(chestInfoDicArg["IronWeapon"][1], chestInfoDicArg["IronWeapon"][2] + 1);
                        List<int> list3 = new List<int>();
                        for (int m = 0; m < num3; m++)
                        {
                            int index3;
                            do
                            {
                                index3 = Random.Range(0, ironWeaponDataList.Count);
                            } while (list3.Contains(index3));
                            list3.Add(index3);
                            ChestSlotData chestSlotData4 = new ChestSlotData();
                            chestSlotData4.count = 1;
                            chestSlotData4.id = ironWeaponDataList[index3].Id;
                            chestSlotData4.slot = (byte)chestDataListArray[i].Count;
                            chestDataListArray[i].Add(chestSlotData4);
                        }
                    }
                    if (Random.Range(0, 10000) < 100 * chestInfoDicArg["DiamondWeapon"][0])
                    {
                        int num4 = Random.Range(chestInfoDicArg["DiamondWeapon"][1], chestInfoDicArg["DiamondWeapon"][2] + 1);
                        List<int> list4 = new List<int>();
                        for (int n = 0; n < num4; n++)
                        {
                            int index4;
                            do
                            {
                                index4 = Random.Range(0, diamondWeaponDataList.Count);
                            } while (list4.Contains(index4));
                            list4.Add(index4);
                            ChestSlotData chestSlotData5 = new ChestSlotData();
                            chestSlotData5.count = 1;
                            chestSlotData5.id = diamondWeaponDataList[index4].Id;
                            chestSlotData5.slot = (byte)chestDataListArray[i].Count;
                            chestDataListArray[i].Add(chestSlotData5);
                        }
                    }
                    if (Random.Range(0, 10000) < 100 * chestInfoDicArg["LeatherArmor"][0])
                    {
                        int num5 = Random.Range(chestInfoDicArg["LeatherArmor"][1], chestInfoDicArg["LeatherArmor"][2] + 1);
                        List<int> list5 = new List<int>();
                        for (int num6 = 0; num6 < num5; num6++)
                        {
                            int index5;
                            do
                            {
                                index5 = Random.Range(0, leatherArmorDataList.Count);
                            } while (list5.Contains(index5));
                            list5.Add(index5);
                            ChestSlotData chestSlotData6 = new ChestSlotData();
                            chestSlotData6.count = 1;
                            chestSlotData6.id = leatherArmorDataList[index5].Id;
                            chestSlotData6.slot = (byte)chestDataListArray[i].Count;
                            chestDataListArray[i].Add(chestSlotData6);
                        }
                    }
                    if (Random.Range(0, 10000) < 100 * chestInfoDicArg["GoldenArmor"][0])
                    {
                        int num7 = Random.Range(chestInfoDicArg["GoldenArmor"][1], chestInfoDicArg["GoldenArmor"][2] + 1);
                        List<int> list6 = new List<int>();
                        for (int num8 = 0; num8 < num7; num8++)
                        {
                            int index6;
                            do
                            {
                                index6 = Random.Range(0, goldenArmorDataList.Count);
                            } while (list6.Contains(index6));
                            list6.Add(index6);
                            ChestSlotData chestSlotData7 = new ChestSlotData();
                            chestSlotData7.count = 1;
                            chestSlotData7.id = goldenArmorDataList[index6].Id;
                            chestSlotData7.slot = (byte)chestDataListArray[i].Count;
                            chestDataListArray[i].Add(chestSlotData7);
                        }
                    }
                    if (Random.Range(0, 10000) < 100 * chestInfoDicArg["ChainmailArmor"][0])
                    {
                        int num9 = Random.Range(chestInfoDicArg["ChainmailArmor"][1], chestInfoDicArg["ChainmailArmor"][2] + 1);
                        List<int> list7 = new List<int>();
                        for (int num10 = 0; num10 < num9; num10++)
                        {
                            int index7;
                            do
                            {
                                index7 = Random.Range(0, chainmailArmorDataList.Count);
                            } while (list7.Contains(index7));
                            list7.Add(index7);
                            ChestSlotData chestSlotData8 = new ChestSlotData();
                            chestSlotData8.count = 1;
                            chestSlotData8.id = chainmailArmorDataList[index7].Id;
                            chestSlotData8.slot = (byte)chestDataListArray[i].Count;
                            chestDataListArray[i].Add(chestSlotData8);
                        }
                    }
                    if (Random.Range(0, 10000) < 100 * chestInfoDicArg["IronArmor"][0])
                    {
                        int num11 = Random.Range(chestInfoDicArg["IronArmor"][1], chestInfoDicArg["IronArmor"][2] + 1);
                        List<int> list8 = new List<int>();
                        for (int num12 = 0; num12 < num11; num12++)
                        {
                            int index8;
                            do
                            {
                                index8 = Random.Range(0, ironArmorDataList.Count);
                            } while (list8.Contains(index8));
                            list8.Add(index8);
                            ChestSlotData chestSlotData9 = new ChestSlotData();
                            chestSlotData9.count = 1;
                            chestSlotData9.id = ironArmorDataList[index8].Id;
                            chestSlotData9.slot = (byte)chestDataListArray[i].Count;
                            chestDataListArray[i].Add(chestSlotData9);
                        }
                    }
                    if (Random.Range(0, 10000) < 100 * chestInfoDicArg["DiamondArmor"][0])
                    {
                        int num13 = Random.Range(chestInfoDicArg["DiamondArmor"][1], chestInfoDicArg["DiamondArmor"][2] + 1);
                        List<int> list9 = new List<int>();
                        for (int num14 = 0; num14 < num13; num14++)
                        {
                            int index9;
                            do
                            {
                                index9 = Random.Range(0, diamondArmorDataList.Count);
                            } while (list9.Contains(index9));
                            list9.Add(index9);
                            ChestSlotData chestSlotData10 = new ChestSlotData();
                            chestSlotData10.count = 1;
                            chestSlotData10.id = diamondArmorDataList[index9].Id;
                            chestSlotData10.slot = (byte)chestDataListArray[i].Count;
                            chestDataListArray[i].Add(chestSlotData10);
                        }
                    }
                    // Food gives one slot holding a stack of a single randomly chosen food, rather
                    // than several distinct items.
                    if (Random.Range(0, 10000) < 100 * chestInfoDicArg["Foods"][0])
                    {
                        // Stack size runs from 1 to the Foods Max inclusive; the Min column is not
                        // read here.
                        byte count = (byte)Random.Range(1, chestInfoDicArg["Foods"][2] + 1);
                        int index10 = Random.Range(0, foodDataList.Count);
                        ChestSlotData chestSlotData11 = new ChestSlotData();
                        chestSlotData11.count = count;
                        chestSlotData11.id = foodDataList[index10].Id;
                        chestSlotData11.slot = (byte)chestDataListArray[i].Count;
                        chestDataListArray[i].Add(chestSlotData11);
                    }
                    // Arrows go in one slot, like food, but always use arrowData.
                    if (Random.Range(0, 10000) < 100 * chestInfoDicArg["Arrow"][0])
                    {
                        // Lower bound 0, so an arrow slot can hold a count of 0; with Max 5 the
                        // count is 0 to 5.
                        byte count2 = (byte)Random.Range(0, chestInfoDicArg["Arrow"][2] + 1);
                        ChestSlotData chestSlotData12 = new ChestSlotData();
                        chestSlotData12.count = count2;
                        // arrowData is only set when GetCategoryData saw an Arrow row, so the item
                        // table must contain one for this line to work.
                        chestSlotData12.id = arrowData.Id;
                        chestSlotData12.slot = (byte)chestDataListArray[i].Count;
                        chestDataListArray[i].Add(chestSlotData12);
                    }
                }
            }

            // Packs all chests into one string: each slot is JSON from JsonUtility, slots within a
            // chest are joined by "^", and chests are joined by "~".
            var chestDataString = string.Empty;
            for (var i = 0; i < chestDataListArray.Length; i++)
            {
                var chestString = string.Empty;
                for (var j = 0; j < chestDataListArray[i].Count; j++)
                {
                    var itemString = JsonUtility.ToJson(chestDataListArray[i][j]);
                    // The separator is left off after the last slot, so two slots A and B give
                    // "A^B", and an empty chest gives an empty string.
                    chestString = string.Concat(chestString, itemString, j == chestDataListArray[i].Count - 1 ? string.Empty : "^");
                }
                // With two chests holding "A^B" and nothing, the result is "A^B~".
                chestDataString = string.Concat(chestDataString, chestString, i == chestDataListArray.Length - 1 ? string.Empty : "~");
            }
            // The packed string is passed to LogicRPC's SynchronizeChestData, so whatever reads it
            // must split on "~" and then on "^" to rebuild the array.
            LogicRPC.mInstance.SynchronizeChestData(chestDataString);
        }
    }
}
/// <summary>
/// Static wrappers that store two game settings in PlayerPrefs under fixed keys.
/// </summary>
public class ManagerDataKit
{
    // SetGameStartNum
    public static void SetGameStartNum(int num)
    {
        // PlayerPrefs keeps the value on the device across sessions.
        PlayerPrefs.SetInt("GameStartNum", num);
    }

    // GetGameStartNum
    public static int GetGameStartNum()
    {
        // With no stored value, falls back to the first element of UserDataKit.canPlayPlayerArray.
        return PlayerPrefs.GetInt("GameStartNum", UserDataKit.canPlayPlayerArray[0]);
    }

    // SetGameMaxPlayerNum
    public static void SetGameMaxPlayerNum(int num)
    {
        PlayerPrefs.SetInt("GameMaxPlayers", num);
    }

    // GetGameMaxPlayerNum
    public static int GetGameMaxPlayerNum()
    {
        // Reads 0 when no value has been saved.
        return PlayerPrefs.GetInt("GameMaxPlayers", 0);
    }
}
