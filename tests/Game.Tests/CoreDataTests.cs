/*
 * Checks the tables that GameDataKit loads against fixed expectations, then samples the chests
 * dealt when a round starts. The first test calls InitData itself and covers item lookups, the
 * category lists, armour icon names, job kits and both chest tables. The second leaves loading to
 * RoundSetup.StartPlaying and reads back every filled chest except the last position in
 * RegisterChest.ChestsPositionList. Lists are compared as id sequences, sorted first wherever the
 * table's own order is not part of the rule.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The item and chest tables that GameDataKit reads, and the chests that a round deals from them.
public class CoreDataTests : TestScene
{
    /// <summary>
    /// Keeps the list's own order, so callers that only care about membership sort the result with
    /// OrderBy before comparing.
    /// </summary>
    private static List<short> Ids(List<ItemData> list)
    {
        return list.Select(item => item.Id).ToList();
    }

    [Fact]
    public void TheShippedTablesHoldEveryNamedItemInItsCategoryAndChestsTheyCanFill()
    {
        GameDataKit.InitData();

        int[] named = { 2, 3, 17, 82, 98, 260, 261, 262, 297, 319, 322, 332, 349, 352, 353, 368, 439, 801, 802, 803, 3000, 3001, 3002 };
        // Range(298, 20) adds ids 298 through 317, the same armour ids that the icon loop below
        // walks.
        foreach (int id in named.Concat(Enumerable.Range(298, 20)))
            Assert.NotNull(GameDataKit.GetItemData((short)id));
        Assert.Equal(new short[] { 260, 297, 319, 322, 349 }, Ids(GameDataKit.foodDataList).OrderBy(id => id));
        Assert.Equal(new short[] { 352, 353, 439 }, Ids(GameDataKit.skillDataList).OrderBy(id => id));
        Assert.Equal(new short[] { 260, 319, 801, 802, 803 }, Ids(GameDataKit.iapDataList).OrderBy(id => id));
        Assert.Equal(262, GameDataKit.arrowData.Id);
        Assert.Equal(332, GameDataKit.snowballData.Id);
        Assert.Equal(7, GameDataKit.GetWeaponAttack(276));
        // The bag equips armour whose icon's second part names its slot.
        for (int id = 298; id <= 317; id++)
            Assert.Equal(EquippedArmors.CheckArmorType(id).ToString(), GameDataKit.GetArmorItemData((short)id).Icon.Split('_')[1]);
        // Every job kit names items of the table.
        Assert.NotEmpty(GameDataKit.jobDataList);
        // Each kit string splits on '_' into entries, and the part of an entry before '*' is the
        // item id, so a kit shaped a*b_c*d must name items a and c; short.Parse throws if that
        // part is not a number.
        foreach (ItemData job in GameDataKit.jobDataList)
            foreach (string kit in GameDataKit.GetProfessionalForJobWithID(job.Id).Split('_'))
                Assert.NotNull(GameDataKit.GetItemData(short.Parse(kit.Split('*')[0])));

        // A chest draws up to Max different items of a category, so Max must not pass its size.
        var categories = new Dictionary<string, List<ItemData>>
        {
            { "WoodenWeapon", GameDataKit.woodenWeaponDataList }, { "GoldenWeapon", GameDataKit.goldenWeaponDataList },
            { "IronWeapon", GameDataKit.ironWeaponDataList }, { "DiamondWeapon", GameDataKit.diamondWeaponDataList },
            { "LeatherArmor", GameDataKit.leatherArmorDataList }, { "GoldenArmor", GameDataKit.goldenArmorDataList },
            { "ChainmailArmor", GameDataKit.chainmailArmorDataList }, { "IronArmor", GameDataKit.ironArmorDataList },
            { "DiamondArmor", GameDataKit.diamondArmorDataList },
        };
        // Each table holds the nine weapon and armour categories plus Foods and Arrow, hence
        // categories.Count + 2. InRange requires entry [1] ≤ entry [2] ≤ the category's size, so a
        // category of 4 items accepts a [2] of 4 but not 5.
        foreach (Dictionary<string, int[]> table in new[] { GameDataKit.chestInfoDic, GameDataKit.chestInfoDic2 })
        {
            Assert.Equal(categories.Count + 2, table.Count);
            Assert.True(table["Foods"][2] >= 1 && table["Arrow"][2] >= 1);
            foreach (var category in categories)
                Assert.InRange(table[category.Key][2], table[category.Key][1], category.Value.Count);
        }
    }

    [Fact]
    public void TheMasterFillsEachChestButTheLastFromTheChestTable()
    {
        // Starting the round makes the local client the master, which fills the chests; the
        // returned peers are not needed here.
        RoundSetup.StartPlaying("Bob");

        // 262 is the arrow id (see arrowData in the first test), the one loot id outside the
        // weapon, armour and food lists.
        var loot = new HashSet<short>(Ids(GameDataKit.weaponDataList).Concat(Ids(GameDataKit.armorDataList)).Concat(Ids(GameDataKit.foodDataList)));
        loot.Add(262);
        List<Vector3i> chests = RegisterChest.ChestsPositionList;
        // The last position is skipped because its chest is stocked differently and may hold items
        // outside the loot set.
        foreach (Vector3i chest in chests.Take(chests.Count - 1))
        {
            ChestSlotData[] slots = ChestsManager.GetItemsInChest(chest).slots;
            // Every chest holds food, and its slots are numbered in order.
            Assert.Contains(slots, slot => GameDataKit.GetFoodItemData(slot.id) != null);
            // Slot numbers must run 0, 1, 2… in array order, so a gap or reordering fails even
            // when the ids are valid.
            Assert.Equal(Enumerable.Range(0, slots.Length), slots.Select(slot => (int)slot.slot));
            Assert.All(slots, slot => Assert.Contains(slot.id, loot));
        }
    }
}
