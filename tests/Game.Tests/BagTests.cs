using System.Linq;
using UnityEngine;
using Xunit;

// The bag, inventory and chest cells of the example's Game scene on DreamLords, tapped as NGUI does (OnClick), in a
// round of the local client (the master) and one peer.
public class BagTests : TestScene
{
    PhotonStandInPeer peer;
    PlayerLocal player;
    UIGameDirector ui;

    // A round of the local player (the master) and a peer at (28, 4.5, 28); past the Ready phase unless ready.
    void StartRound(bool ready = false)
    {
        InventoryContainer.instance.ClearItemsContainer();
        peer = RoundSetup.StartPlaying("Peer")[0];
        player = PlayersManager.localPlayer;
        ui = UIGameDirector.mInstance;
        RoundSetup.SendState(peer, new Vector3(28f, 4.5f, 28f), PlayerStatus.Playing);
        if (!ready)
            RoundSetup.RunUntil(() => GameManager.instance.gamePlayingState == GamePlayingState.GetKits, "past Ready");
        StandIn.Run(6);
        peer.ReceivedRpcs.Clear();
    }

    static void TapCell(GameObject[] cells, int slot)
    {
        cells[slot].GetComponent<UIBagItem>().OnClick();
    }

    // Selects a toolbar slot, as its toggle does.
    void SelectToolSlot(int slot)
    {
        UIToggle toggle = ui.toolBarItemObj[slot].GetComponent<UIToggle>();
        toggle.value = true;
        ui.ToolToggleValueChanged(toggle);
    }

    // Selects an armour slot of the bag view (x_1 helmet to x_4 boots), as its toggle does.
    void SelectArmourSlot(string name)
    {
        UIToggle toggle = ui.m_BagView.transform.Find(name).GetComponent<UIToggle>();
        toggle.value = true;
        ui.ArmorToggleValueChanged(toggle);
    }

    static string Show(Item item)
    {
        return item.id + " " + item.persistentCount + " " + item.nonPersistentCount + " " + item.durability;
    }

    [Fact]
    public void TappedChestLootGoesToTheBagAndThePeerSeesThoseSlotsGone()
    {
        StartRound(ready: true);
        // The last chest holds one of each skill item.
        Vector3i pos = RegisterChest.ChestsPositionList[RegisterChest.ChestsPositionList.Count - 1];
        ChestData chest = ChestsManager.GetItemsInChest(pos);
        player.transform.position = new Vector3(pos.x, 4.5f, pos.z + 2.5f);
        player.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        player.pictch = 30f;
        StandIn.Run(10);
        TapManager.mInstance.TouchStart();
        TapManager.mInstance.TouchUp();
        // Taken some time after the open, so that only the takes tell the peer of it.
        StandIn.Run(320);
        int[] taken = { chest.slots[0].slot, chest.slots[2].slot };
        int[] ids = { chest.slots[0].id, chest.slots[2].id };

        TapCell(ui.chestItemObj, taken[0]);
        TapCell(ui.chestItemObj, taken[1]);
        Assert.Equal(ids, BagContainer.instance.GetItems().Take(2).Select(i => i.id));
        Assert.Equal(ids[1], ui.chestBagItemObj[1].GetComponent<UIBagItem>().info.id);
        Assert.Equal(0, ui.chestItemObj[taken[1]].GetComponent<UIBagItem>().info.id);
        StandIn.Run(6);
        string at = pos.x + "," + pos.y + "," + pos.z + ",";
        Assert.Equal(at + "-1,1,0,1,2,1,-1,1,0,1,2,1|", RoundSetup.Synced(peer, 17));
    }

    [Fact]
    public void AJobTappedInTheReadyPhaseBringsItsKitAtBlitzStar()
    {
        StartRound(ready: true);
        ui.BagBtnPressed();
        TapCell(ui.inventoryBagItemObj, 1);
        RoundSetup.RunUntil(() => GameManager.instance.gamePlayingState == GamePlayingState.Blizestar, "in Blitz Star");
        Assert.Equal(new[] { "261 0 1 384", "262 0 20 0", "297 0 3 0" }, BagContainer.instance.GetItems().Take(3).Select(Show));
    }

    [Fact]
    public void TappedBagAndInventoryItemsGoOnTheSelectedToolbarSlotOrSwapWithIt()
    {
        StartRound();
        UIDataKit.AddItemToBag(new Item(260, 0, 3));
        UIDataKit.AddItemToBag(new Item(297, 0, 2));
        // Sand, as dug at the pond, has no line in the item table.
        UIDataKit.AddItemToBag(new Item(12, 0, 1));
        InventoryContainer.instance.AddItemsToContainer(new Item(276, 1, 0, 1561), 4);
        ui.BagBtnPressed();

        SelectToolSlot(2);
        TapCell(ui.inventoryBagItemObj, 0);
        SelectToolSlot(3);
        TapCell(ui.inventoryItemObj, 4);
        Assert.Equal(260, ui.toolBarItemObj[2].GetComponent<UIBagItem>().info.id);
        Assert.Null(ui.inventoryBagItemObj[0].GetComponent<UIBagItem>().info);
        Assert.Equal("276 1 0 1561", Show(ShortcutContainer.instance.GetItemAtSlot(3)));
        Assert.Null(ui.inventoryItemObj[4].GetComponent<UIBagItem>().info);

        // The bread takes the sword's slot; the sword goes back to the inventory.
        TapCell(ui.inventoryBagItemObj, 1);
        Assert.Equal("297 0 2 -1000", Show(ShortcutContainer.instance.GetItemAtSlot(3)));
        Assert.Equal("276 1 0 1561", Show(InventoryContainer.instance.GetItems().Single(i => i.id == 276)));
        Assert.Null(ui.inventoryBagItemObj[1].GetComponent<UIBagItem>().info);
        TapCell(ui.inventoryBagItemObj, 2);
        Assert.Equal(12, ShortcutContainer.instance.GetItemAtSlot(3).id);
        Assert.True(ui.itemNameLabel.gameObject.activeSelf);
    }

    [Fact]
    public void ATappedChestplateGoesOnTheSelectedChestplateSlotAndPeersSeeIt()
    {
        StartRound();
        UIDataKit.AddItemToBag(new Item(299, 0, 1, 50));
        InventoryContainer.instance.AddItemsToContainer(new Item(311, 1, 0, 250), 2);
        ui.BagBtnPressed();
        SelectArmourSlot("x_2");

        TapCell(ui.inventoryBagItemObj, 0);
        Assert.Equal(299, player.equipedChestplate);
        Assert.Equal(8f / 80f, ui.ArmorBarSprite.fillAmount, 4);
        Assert.Equal("leather_chestplate", ui.armorLogoSprite[1].spriteName);
        StandIn.Run(6);
        Assert.Equal("299", RoundSetup.Synced(peer, 19));

        TapCell(ui.inventoryItemObj, 2);
        Assert.Equal(311, player.equipedChestplate);
        Assert.Equal("299 0 1 50", Show(BagContainer.instance.GetItemAtSlot(0)));
    }

    [Fact]
    public void TappedSkillItemsInTheBagAreUsed()
    {
        StartRound();
        player.transform.position = new Vector3(16f, 4.5f, 16f);
        StandIn.Run(10);
        UIDataKit.AddItemToBag(new Item(352, 0, 1));
        UIDataKit.AddItemToBag(new Item(439, 0, 1));
        UIDataKit.AddItemToBag(new Item(353, 0, 1));
        ui.BagBtnPressed();

        // The bone takes the player to the nearest other player and hurts that one by 20.
        TapCell(ui.inventoryBagItemObj, 0);
        Assert.Equal(new Vector3(28f, 4.5f, 28f), player.position);
        PhotonStandInRpc bone = peer.ReceivedRpcs.Single(r => r.methodName == "OnSkillBoneDamage");
        Assert.Equal(new object[] { player.identify, "2" }, bone.args);

        TapCell(ui.inventoryBagItemObj, 1);
        Assert.Equal(new[] { "3001 0 1 20", "262 0 20 20" }, BagContainer.instance.GetItems().Skip(3).Take(2).Select(Show));

        TapCell(ui.inventoryBagItemObj, 2);
        Item[] bag = BagContainer.instance.GetItems();
        Assert.Contains(bag, i => GameDataKit.foodDataList.Any(d => d.Id == i.id));
        Assert.Contains(bag, i => GameDataKit.armorDataList.Any(d => d.Id == i.id));
        Assert.Contains(bag, i => GameDataKit.weaponDataList.Any(d => d.Id == i.id && i.id != 3001));
    }

    // The moves back that no cell tap makes: toolbar to bag and inventory, a drop from the bag, armour off.
    [Fact]
    public void ToolbarItemsGoBackToTheBagAndInventoryAndArmourComesOffToTheInventory()
    {
        StartRound();
        ShortcutContainer.instance.AddItemsToContainer(new Item(260, 0, 3), 2);
        ShortcutContainer.instance.AddItemsToContainer(new Item(276, 1, 0, 1561), 3);
        UIDataKit.ShortcutContainerItemToBag(2, 5);
        UIDataKit.ShortcutContainerItemToInventory(3, 6);
        UIDataKit.DropItemFromBag(5, 2);
        Assert.Equal("260 0 1 -1000", Show(BagContainer.instance.GetItemAtSlot(5)));
        Assert.Equal("276 1 0 1561", Show(InventoryContainer.instance.GetItemAtSlot(6)));
        Assert.Equal(0, ShortcutContainer.instance.GetItemAtSlot(2).id + ShortcutContainer.instance.GetItemAtSlot(3).id);

        InventoryContainer.instance.AddItemsToContainer(new Item(310, 1, 0, 250), 3);
        ui.BagBtnPressed();
        SelectArmourSlot("x_1");
        TapCell(ui.inventoryItemObj, 3);
        Assert.Equal(310, player.equipedHelmet);
        UIDataKit.DropArmorContainerItemToInventory();
        Assert.Equal(0, player.equipedHelmet);
        Assert.Equal(0f, PlayerInfoManager._instance.mPlayerInfo.mArmor);
        Assert.Equal(0f, ui.ArmorBarSprite.fillAmount);
        Assert.Equal("armor_helmet", ui.armorLogoSprite[0].spriteName);
        Assert.Equal("310 1 0 250", Show(InventoryContainer.instance.GetItems().Single(i => i.id == 310)));
    }
}
