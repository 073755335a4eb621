using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class CoreDataTests
{
    public CoreDataTests()
    {
        StandIn.Reset();
        StandIn.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "CoreDataTests-" + System.Guid.NewGuid() + ".json");
    }

    // The example's Home scene, with the store answering (its first frame).
    private static void LoadHome()
    {
        Scenes.Register();
        StandIn.LoadScene("Home");
        StandIn.Step();
    }

    // Presses a store button: its name ends in the IAPItemTag value.
    private static void Press(int iapItemTag)
    {
        UIStoreDirector.mInstance.IAPBuyBtnPressed(new GameObject("IapBtn_" + iapItemTag));
        StandIn.Step();
    }

    private static int InventoryCountOf(int id)
    {
        return InventoryContainer.instance.GetItems().Where(item => item.id == id).Sum(item => item.persistentCount);
    }

    private static List<short> Ids(List<ItemData> list)
    {
        return list.Select(item => item.Id).ToList();
    }

    [Fact]
    public void TheShippedTablesHoldEveryNamedItemInItsCategoryAndChestsTheyCanFill()
    {
        GameDataKit.InitData();

        int[] named = { 2, 3, 17, 82, 98, 260, 261, 262, 297, 319, 322, 332, 349, 352, 353, 368, 439, 801, 802, 803, 3000, 3001, 3002 };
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
        foreach (Dictionary<string, int[]> table in new[] { GameDataKit.chestInfoDic, GameDataKit.chestInfoDic2 })
        {
            Assert.Equal(categories.Count + 2, table.Count);
            Assert.True(table["Foods"][2] >= 1 && table["Arrow"][2] >= 1);
            foreach (var category in categories)
                Assert.InRange(table[category.Key][2], table[category.Key][1], category.Value.Count);
        }
    }

    [Fact]
    public void TheMasterFillsEachChestFromTheChestTableAndTheLastWithTheSkills()
    {
        GameDataKit.InitData();
        PhotonNetwork.ConnectUsingSettings(UserDataKit.ServerVersion);
        StandIn.Step();
        PhotonNetwork.CreateRoom("Chests");
        GameObject logic = new GameObject("LogicRPC");
        logic.AddComponent<PhotonView>().viewID = 1;
        logic.AddComponent<LogicRPC>();
        GameObject start = new GameObject("MsgStartGame");
        start.AddComponent<PhotonView>().viewID = 3;
        start.AddComponent<MsgStartGame>();
        StandIn.Step();
        ChestsManager.InitIChestManager(new MyChest());
        RegisterChest.ChestsPositionList.Clear();
        for (int i = 0; i < 6; i++)
            RegisterChest.ChestsPositionList.Add(new Vector3i(i, 5, 0));

        // As GameManager.RefreshChestData does: the layout goes to every player, who refreshes the chests.
        GameDataKit.InitChestData(RegisterChest.ChestsPositionList.Count, GameDataKit.chestInfoDic);

        ChestData last = ChestsManager.GetItemsInChest(new Vector3i(5, 5, 0));
        Assert.Equal(new short[] { 352, 353, 439 }, last.slots.Select(slot => slot.id).OrderBy(id => id));
        var loot = new HashSet<short>(Ids(GameDataKit.weaponDataList).Concat(Ids(GameDataKit.armorDataList)).Concat(Ids(GameDataKit.foodDataList)));
        loot.Add(262);
        for (int i = 0; i < 5; i++)
        {
            ChestSlotData[] slots = ChestsManager.GetItemsInChest(new Vector3i(i, 5, 0)).slots;
            // Every chest holds food, and its slots are numbered in order.
            Assert.Contains(slots, slot => GameDataKit.GetFoodItemData(slot.id) != null);
            Assert.Equal(Enumerable.Range(0, slots.Length), slots.Select(slot => (int)slot.slot));
            Assert.All(slots, slot => Assert.Contains(slot.id, loot));
        }
    }

    [Fact]
    public void ACoinPurchaseTakesThePriceAndACoinShortPurchaseIsRefunded()
    {
        LoadHome();
        UserDataKit.AddNewCoins(25);
        int potions = InventoryCountOf(801);

        // A speed potion costs 20 coins.
        Press(10);
        Assert.Equal(5, UserDataKit.GetNewCoins());
        Assert.Equal(potions + 1, InventoryCountOf(801));
        Assert.Equal("5", UIStoreDirector.mInstance.mCoinLabel[0].text);

        // An apple pack costs 50: the coins taken are given back and nothing is bought.
        Press(7);
        Assert.Equal(5, UserDataKit.GetNewCoins());
        Assert.Equal(0, InventoryCountOf(260));
        Assert.Equal("[FF0000]Purchase failed.[-]", UIStoreDirector.mInstance.purchaseLabel.text);
    }

    [Fact]
    public void TheFirstRenameIsFreeAndEveryLaterOneTakesANameCard()
    {
        LoadHome();
        UIHomeDirector home = UIHomeDirector.mInstance;

        home.newNameLabel.text = "Alex";
        home.ChangeNameOKBtnPress();
        Assert.Equal("Alex", UserDataKit.GetPlayerName());
        Assert.False(UserDataKit.GetFirstChangeNickName());

        // No card: the name stays and the store opens.
        home.newNameLabel.text = "Sam";
        home.ChangeNameOKBtnPress();
        Assert.Equal("Alex", UserDataKit.GetPlayerName());
        Assert.Equal(UIHomeDirector.CurViewTag.StoreIAPView, home.curView);

        StandInStore.MarkNextPurchasePaid();
        Press(5);
        Assert.Equal(1, UserDataKit.GetNameCardCount());
        home.newNameLabel.text = "Sam";
        home.ChangeNameOKBtnPress();
        Assert.Equal("Sam", UserDataKit.GetPlayerName());
        Assert.Equal(0, UserDataKit.GetNameCardCount());
    }

    [Fact]
    public void ASkinUnlocksForFiftyCoinsWhenMoreRemainAndThenEquips()
    {
        LoadHome();
        UIHomeDirector home = UIHomeDirector.mInstance;
        home.ToProfileView();
        home.NextSkin();
        StandIn.Step();
        Assert.True(home.m_UnlockSkin.activeSelf);

        // Exactly 50 coins is too little: they are given back.
        UserDataKit.AddNewCoins(50);
        home.UnlockSkin();
        Assert.Equal(50, UserDataKit.GetNewCoins());
        Assert.False(UserDataKit.GetSkinUnlocked("Skin_2"));

        UserDataKit.AddNewCoins(10);
        home.UnlockSkin();
        StandIn.Step();
        Assert.Equal(10, UserDataKit.GetNewCoins());
        Assert.True(UserDataKit.GetSkinUnlocked("Skin_2"));
        Assert.False(home.m_UnlockSkin.activeSelf);
        Assert.True(home.m_EquipSkin.activeSelf);

        home.EquipSkin();
        StandIn.Step();
        Assert.Equal("skin002", UserDataKit.GetSkinName());
        Assert.False(home.m_EquipSkin.activeSelf);
    }

    [Fact]
    public void OnlyAPaidPurchaseGivesVipTime()
    {
        LoadHome();

        // The store declines an unpaid purchase.
        Press(3);
        Assert.False(UserDataKit.GetUserIsJobVIP());
        Assert.Equal("[FF0000]Purchase failed.[-]", UIStoreDirector.mInstance.purchaseLabel.text);

        StandInStore.MarkNextPurchasePaid();
        Press(3);
        Assert.True(UserDataKit.GetUserIsJobVIP());
        Assert.False(UserDataKit.GetUserIsSkillVIP());
        Assert.InRange(UserDataKit.GetUserJobVipTime().TotalDays, 29.99, 30.0);
        Assert.Equal("[66CD00]Purchase success.[-]", UIStoreDirector.mInstance.purchaseLabel.text);
    }
}
