/*
 * Static helpers move items between the shortcut slots, bag, inventory, armor slots and chests,
 * and keep the local player's equipped fields and the armor UI in step with those moves. An item
 * carries two counts. The bag side is rebuilt with only the non-persistent count, and the
 * inventory side with only the persistent count. Most moves read the source item first, check that
 * the matching count is above zero, and then drop the source and add a rebuilt item to the target
 * using the values already read. The durability helpers take SubDur off on each call and empty a
 * slot once the durability reaches zero or below.
 */
using UnityEngine;

/// <summary>
/// UI与数据之间的桥接类
/// </summary>
public class UIDataKit
{
    #region ContainerKit_API
    //IAP items
    #region BuyIAPItem()
    /// <summary>
    /// 购买为InventoryContainer添加物品
    /// </summary>
    /// <param name="itemID">物品ID</param>
    /// <param name="count">物品数量</param>
    public static void BuyIAPItemWithItemIDAndCount(int itemID,int count)
    {
        // The default durability comes from the game data lookup, which takes the id cast to
        // short. The new item carries the bought count only as its persistent count.
        ItemData itemData = GameDataKit.GetItemData((short)itemID);
        BuyIAPItemWithItem(new Item { persistentCount = count, id = itemID, durability = itemData.Durability });
    }

    public static void BuyIAPItemWithItem(Item item)
    {
        // Bought items go through AddIapItemsToInventory, not through the plain
        // AddItemsToContainer call that the other moves use.
        InventoryContainer.instance.AddIapItemsToInventory(item);
    }
    #endregion

    #region ClearAllContainer()
    /// <summary>
    /// Clears only the armor and shortcut containers; the bag and inventory are not touched here.
    /// </summary>
    public static void ClearAllContainer()
    {
        ClearArmorContainer();
        ClearShortcutContainer();
    }


    public static void ClearArmorContainer()
    {
        ArmorContainer.instance.ClearItemsContainer();
    }


    public static void ClearShortcutContainer()
    {
        ShortcutContainer.instance.ClearItemsContainer();
    }
    #endregion

    #region DorpAllItemToInventoryAndSaveIt()
    public static void DorpAllItemToInventoryAndSaveIt()
    {
        // Passes the work straight to BagManager; the method does nothing else.
        BagManager.instance.SaveInventoryData();
    }
    #endregion

    #region SubItemCountInShortcut()
    public static void SubItemCountInShortcut(int slot,int count)
    {
        // If this removal would take the slot to zero or below, the slot is cleared and the
        // player's hand is emptied first. DropItemsOfSlot then still runs with the same count. For
        // example, with 3 in the slot, removing 3 gives 0, so the clear happens before the drop.
        if (ShortcutContainer.instance.GetItemAtSlot(slot).count - count <= 0)
        {
            ShortcutContainer.instance.ClearItemAtSlot(slot);
            PlayersManager.localPlayer.itemInHandNow = 0;
        }
        ShortcutContainer.instance.DropItemsOfSlot(slot, count);
    }
    #endregion

    #region SubArmorItemDurabilityAtSlot()
    /// <summary>
    /// Durability taken off by each call of the armor and weapon helpers below. The field is public
    /// and static, so changing it affects every later call.
    /// </summary>
    public static int SubDur = 1;

    /// <summary>
    /// Checks each worn piece in its fixed slot: helmet 0, chestplate 1, leggings 2, boots 3. A
    /// piece whose durability would reach zero or below is dropped, cleared, set to 0 on the player
    /// and unequipped in the UI. Otherwise its durability is lowered by SubDur. With SubDur at 1,
    /// durability 5 becomes 4, and durability 1 removes the piece.
    /// </summary>
    public static void SubArmorItemDurabilityAtSlot()
    {
        // A nonzero equipped id means this piece is worn, and only then is its slot read. The same
        // check repeats for the other three pieces.
        if (PlayersManager.localPlayer.equipedHelmet != 0)
        {
            int dur = ArmorContainer.instance.GetItemDurabilityAtSlot(0);
            if (dur - SubDur <= 0)
            {
                ArmorContainer.instance.DropItemsOfSlot(0, 1);
                ArmorContainer.instance.ClearItemAtSlot(0);
                PlayersManager.localPlayer.equipedHelmet = 0;
                UIGameDirector.mInstance.UnequipArmorUI(ArmorType.helmet);
            }
            else
            {
                ArmorContainer.instance.SetItemDurabilityAtSlot(dur - SubDur, 0);
            }
        }
        if (PlayersManager.localPlayer.equipedChestplate != 0)
        {
            int dur = ArmorContainer.instance.GetItemDurabilityAtSlot(1);
            if (dur - SubDur <= 0)
            {
                ArmorContainer.instance.DropItemsOfSlot(1, 1);
                ArmorContainer.instance.ClearItemAtSlot(1);
                PlayersManager.localPlayer.equipedChestplate = 0;
                UIGameDirector.mInstance.UnequipArmorUI(ArmorType.chestplate);
            }
            else
            {
                ArmorContainer.instance.SetItemDurabilityAtSlot(dur - SubDur, 1);
            }
        }
        if (PlayersManager.localPlayer.equipedLeggings != 0)
        {
            int dur = ArmorContainer.instance.GetItemDurabilityAtSlot(2);
            if (dur - SubDur <= 0)
            {
                ArmorContainer.instance.DropItemsOfSlot(2, 1);
                ArmorContainer.instance.ClearItemAtSlot(2);
                PlayersManager.localPlayer.equipedLeggings = 0;
                UIGameDirector.mInstance.UnequipArmorUI(ArmorType.leggings);
            }
            else
            {
                ArmorContainer.instance.SetItemDurabilityAtSlot(dur - SubDur, 2);
            }
        }
        if (PlayersManager.localPlayer.equipedBoots != 0)
        {
            int dur = ArmorContainer.instance.GetItemDurabilityAtSlot(3);
            if (dur - SubDur <= 0)
            {
                ArmorContainer.instance.DropItemsOfSlot(3, 1);
                ArmorContainer.instance.ClearItemAtSlot(3);
                PlayersManager.localPlayer.equipedBoots = 0;
                UIGameDirector.mInstance.UnequipArmorUI(ArmorType.boots);
            }
            else
            {
                ArmorContainer.instance.SetItemDurabilityAtSlot(dur - SubDur, 3);
            }
        }
    }
    #endregion

    #region SubWeaponItemDurabilityAtSlot()
    /// <summary>
    /// Lowers the durability of the shortcut item in the given slot by SubDur. When the result
    /// would be zero or below, the item is removed and the player's hand is emptied, except in the
    /// case checked below.
    /// </summary>
    public static void SubWeaponItemDurabilityAtSlot(int toolToggleIndex)
    {
        int dur = ShortcutContainer.instance.GetItemDurabilityAtSlot(toolToggleIndex);
        Item item = ShortcutContainer.instance.GetItemAtSlot(toolToggleIndex);
        if (dur - SubDur <= 0)
        {

            // Items with id 332 or 368, or with durability 999, stay in the slot once worn out.
            // Because the else branch is skipped, their stored durability is also left as it was.
            if (ShortcutContainer.instance.GetItemAtSlot(toolToggleIndex).id != 332 && ShortcutContainer.instance.GetItemAtSlot(toolToggleIndex).id != 368 && ShortcutContainer.instance.GetItemAtSlot(toolToggleIndex).durability != 999)
            {
                ShortcutContainer.instance.DropItemsOfSlot(toolToggleIndex, 1);
                ShortcutContainer.instance.ClearItemAtSlot(toolToggleIndex);
                PlayersManager.localPlayer.itemInHandNow = 0;
            }
        }
        else
        {
            ShortcutContainer.instance.SetItemDurabilityAtSlot(dur - SubDur, toolToggleIndex);
        }
    }
    #endregion

    #region deserted
    #region Swap Item between (ShortcutContainer bag) or (ShortcutContainer inventory)
    /// <summary>
    /// Sends a shortcut item to the bag if it has a non-persistent count, or else to the inventory
    /// if it has a persistent count. An item with neither count stays where it is. The
    /// non-persistent check comes first, so an item with both counts goes to the bag.
    /// </summary>
    public static void ShortcutContainerItemToBagorInventory(int shortSlot,int solt)
    {
        Item shortcutItem = ShortcutContainer.instance.GetItemAtSlot(shortSlot);
        if (shortcutItem.nonPersistentCount > 0)
        {
            ShortcutContainerItemToBag(shortSlot, solt);
        }
        else if (shortcutItem.persistentCount > 0)
        {
            ShortcutContainerItemToInventory(shortSlot, solt);
        }
    }

    /// <summary>
    /// Makes the same choice as the overload above but gives the target container no slot index.
    /// </summary>
    public static void ShortcutContainerItemToBagorInventory(int shortSlot)
    {
        Item shortcutItem = ShortcutContainer.instance.GetItemAtSlot(shortSlot);
        if (shortcutItem.nonPersistentCount > 0)
        {
            ShortcutContainerItemToBag(shortSlot);
        }
        else if (shortcutItem.persistentCount > 0)
        {
            ShortcutContainerItemToInventory(shortSlot);
        }
    }

    /// <summary>
    /// Swaps a shortcut slot with a bag slot. The bag item's full count goes into the shortcut slot
    /// as a non-persistent count. The old shortcut item goes back into the same bag slot if it has
    /// no persistent count. Otherwise it goes to the first inventory slot whose id is 0, carrying
    /// only its persistent count.
    /// </summary>
    public static void ShortcutSwapItemWhitBag(int shortSlot, int bagSolt)
    {
        Item shortcutItem = ShortcutContainer.instance.GetItemAtSlot(shortSlot);
        Item bagItem = BagContainer.instance.GetItemAtSlot(bagSolt);
        // Both items were read above, so the drops here do not change the values used by the adds
        // that follow.
        ShortcutContainer.instance.DropItemsOfSlot(shortSlot, shortcutItem.count);
        ShortcutContainer.instance.AddItemsToContainer(new Item(bagItem.id, 0, bagItem.count, bagItem.durability), shortSlot);
        BagContainer.instance.DropItemsOfSlot(bagSolt, bagItem.count);
        if (shortcutItem.persistentCount <= 0)
        {
            BagContainer.instance.AddItemsToContainer(new Item(shortcutItem.id, 0, shortcutItem.nonPersistentCount, shortcutItem.durability), bagSolt);
        }
        else
        {
            // Stays 0 when no slot has id 0, so the add below then targets slot 0.
            int emptyIndex = 0;
            Item[] itemList = InventoryContainer.instance.GetItems();
            for (int i = 0; i < itemList.Length; i++)
            {
                if (itemList[i].id == 0)
                {
                    emptyIndex = i;
                    break;
                }
            }
            InventoryContainer.instance.AddItemsToContainer(new Item(shortcutItem.id, shortcutItem.persistentCount, 0, shortcutItem.durability), emptyIndex);
        }
    }


    /// <summary>
    /// Mirror of the bag swap. The inventory item's full count goes into the shortcut slot as a
    /// persistent count. The old shortcut item goes back into the same inventory slot if it had a
    /// persistent count. Otherwise it goes to the first bag slot with id 0, or to slot 0 if none is
    /// empty.
    /// </summary>
    public static void ShortcutSwapItemWhitInventory(int shortSlot, int inventorySolt)
    {
        Item shortcutItem = ShortcutContainer.instance.GetItemAtSlot(shortSlot);
        Item inventoryItem = InventoryContainer.instance.GetItemAtSlot(inventorySolt);
        ShortcutContainer.instance.DropItemsOfSlot(shortSlot, shortcutItem.count);
        ShortcutContainer.instance.AddItemsToContainer(new Item(inventoryItem.id, inventoryItem.count, 0, inventoryItem.durability), shortSlot);
        InventoryContainer.instance.DropItemsOfSlot(inventorySolt, inventoryItem.count);
        if (shortcutItem.persistentCount > 0)
        {
            InventoryContainer.instance.AddItemsToContainer(new Item(shortcutItem.id, shortcutItem.persistentCount, 0, shortcutItem.durability), inventorySolt);
        }
        else
        {
            int emptyIndex = 0;
            Item[] itemList = BagContainer.instance.GetItems();
            for (int i = 0; i < itemList.Length; i++)
            {
                if (itemList[i].id == 0)
                {
                    emptyIndex = i;
                    break;
                }
            }
            BagContainer.instance.AddItemsToContainer(new Item(shortcutItem.id, 0, shortcutItem.nonPersistentCount, shortcutItem.durability), emptyIndex);
        }
    }
    #endregion
    #endregion

    #region Swap Item between container

    #region Swap Item between (ShortcutContainer bag) or (ShortcutContainer inventory)

    /// <summary>
    /// 捡起一个BagContainer Item 到 ShortcutContainer slot(e.g. 捡起物品放到口袋)
    /// </summary>
    /// <param name="shortSlot">目标ShortcutContainer的slot</param>
    /// <param name="bagSolt">目标BagContainer的slot</param>
    public static void BagItemToShortcutContainer(int bagSolt, int shortSlot)
    {
        //获取Bag原始Item
        Item bagItem = BagContainer.instance.GetItemAtSlot(bagSolt);
        // A bag item with no non-persistent count is refused with an error log. Otherwise the
        // shortcut slot gets a copy that carries only the non-persistent count, and then the
        // item's full count is dropped from the bag slot.
        if (bagItem.nonPersistentCount <= 0)
        {
            Debug.LogError("target item isn`t bag item bacause that item nonPersistentCount <= 0");
            return;
        }
        //添加Bag原始Item到Shortcut的目标slot
        ShortcutContainer.instance.AddItemsToContainer(new Item(bagItem.id, 0, bagItem.nonPersistentCount, bagItem.durability), shortSlot);
        //移除Bag目标
        BagContainer.instance.DropItemsOfSlot(bagSolt, bagItem.count);
    }

    /// <summary>
    /// 捡起一个InventoryContainer Item到ShortcutContainer slot
    /// </summary>
    /// <param name="shortSlot">目标ShortcutContainer的slot</param>
    /// <param name="bagSolt">目标InventoryContainer的slot</param>
    public static void InventoryItemToShortcutContainer(int bagSolt, int shortSlot)
    {
        //获取Inventory原始Item
        Item inventoryItem = InventoryContainer.instance.GetItemAtSlot(bagSolt);
        // Same pattern for the inventory. An item with no persistent count is refused. Otherwise
        // only the persistent count is copied into the shortcut slot, and the full count is
        // dropped from the inventory slot.
        if (inventoryItem.persistentCount <= 0)
        {
            Debug.LogError("target item isn`t bag item bacause that item persistentCount <= 0");
            return;
        }
        //添加Inventory原始Item到Shortcut的目标slot
        ShortcutContainer.instance.AddItemsToContainer(new Item(inventoryItem.id, inventoryItem.persistentCount, 0, inventoryItem.durability), shortSlot);
        //移除Inventory目标
        InventoryContainer.instance.DropItemsOfSlot(bagSolt, inventoryItem.count);
    }

    /// <summary>
    /// 从箱子背包装回背包
    /// </summary>
    /// <param name="info"></param>
    /// <param name="chestPos"></param>
    public static void ChestContainerItemToBag(BagItemInfo info,Vector3i chestPos)
    {
        // The chest entry is added to the bag with no slot given and only as a non-persistent
        // count, then removed from the chest, and the chest is queued for the others to see.
        BagContainer.instance.AddItemsToContainer(new Item(info.id, 0, info.num, info.durability));
        ChestsManager.DropItemsInChest(chestPos, info.index);
        // Reloads the player's chest contents after the drop, so they no longer include the entry
        // just taken.
        PlayersManager.localPlayer.getItemsFromChestData = ChestsManager.GetItemsInChest(chestPos);
    }

    /// <summary>
    /// 拾取物品后调用，物品加入bag
    /// </summary>
    /// <param name="Item"></param>
    public static void AddItemToBag(Item Item)
    {
        // Passes the item on as given, with no slot index and both of its counts unchanged.
        BagContainer.instance.AddItemsToContainer(Item);
    }

    /// <summary>
    /// 从背包中移除物品（丢弃）
    /// </summary>
    /// <param name="slot">物品位置</param>
    /// <param name="count">丢弃数量</param>
    public static void DropItemFromBag(int slot, int count)
    {
        BagContainer.instance.DropItemsOfSlot(slot, count);
    }

    /// <summary>
    /// 捡起一个Shortcut Item 到 BagContainer slot(e.g. 口袋物品放到背包)
    /// </summary>
    /// <param name="shortSlot">目标ShortcutContainer的slot</param>
    /// <param name="bagSolt">目标bagContainer的slot</param>
    public static void ShortcutContainerItemToBag(int shortSlot, int bagSolt)
    {
        //获取Shortcut原始Item
        Item shortcutItem = ShortcutContainer.instance.GetItemAtSlot(shortSlot);
        // Here the shortcut slot is dropped before the bag add, and the add uses the values read
        // above. The drop removes the item's full count, while the bag receives only the
        // non-persistent count.
        if (shortcutItem.nonPersistentCount <= 0)
        {
            Debug.LogError("target item isn`t bag item bacause that item nonPersistentCount <= 0");
            return;
        }
        //移除ShortcutContainer下Item
        ShortcutContainer.instance.DropItemsOfSlot(shortSlot, shortcutItem.count);
        //添加ShortcutContainer下Item到Bag容器
        BagContainer.instance.AddItemsToContainer(new Item(shortcutItem.id, 0, shortcutItem.nonPersistentCount, shortcutItem.durability), bagSolt);
    }

    /// <summary>
    /// Same as the overload above, except the bag add is given no slot index.
    /// </summary>
    public static void ShortcutContainerItemToBag(int shortSlot)
    {
        //获取Shortcut原始Item
        Item shortcutItem = ShortcutContainer.instance.GetItemAtSlot(shortSlot);
        if (shortcutItem.nonPersistentCount <= 0)
        {
            Debug.LogError("target item isn`t bag item bacause that item nonPersistentCount <= 0");
            return;
        }
        //移除ShortcutContainer下Item
        ShortcutContainer.instance.DropItemsOfSlot(shortSlot, shortcutItem.count);
        //添加ShortcutContainer下Item到BagContainer容器
        BagContainer.instance.AddItemsToContainer(new Item(shortcutItem.id, 0, shortcutItem.nonPersistentCount, shortcutItem.durability));
    }


    /// <summary>
    /// 捡起一个Shortcut Item 到 InventoryContainer slot(e.g. 口袋物品放到背包)
    /// </summary>
    /// <param name="shortSlot">目标ShortcutContainer的slot</param>
    /// <param name="inventorySolt">目标InventoryContainer的slot</param>
    public static void ShortcutContainerItemToInventory(int shortSlot, int inventorySolt)
    {
        //获取Shortcut原始Item
        Item shortcutItem = ShortcutContainer.instance.GetItemAtSlot(shortSlot);
        // Inventory counterpart of the move above. It needs a persistent count, drops the full
        // count from the shortcut slot, and then adds only the persistent count to the given
        // inventory slot.
        if (shortcutItem.persistentCount <= 0)
        {
            Debug.LogError("target item isn`t inventory item bacause that item persistentCount <= 0");
            return;
        }
        //移除ShortcutContainer下Item
        ShortcutContainer.instance.DropItemsOfSlot(shortSlot, shortcutItem.count);
        //添加ShortcutContainer下Item到InventoryContainer容器
        InventoryContainer.instance.AddItemsToContainer(new Item(shortcutItem.id, shortcutItem.persistentCount, 0, shortcutItem.durability), inventorySolt);
    }

    /// <summary>
    /// 捡起一个Shortcut Item 到 InventoryContainer slot(e.g. 口袋物品放到背包)
    /// </summary>
    /// <param name="shortSlot">目标ShortcutContainer的slot</param>
    public static void ShortcutContainerItemToInventory(int shortSlot)
    {
        //获取Shortcut原始Item
        Item shortcutItem = ShortcutContainer.instance.GetItemAtSlot(shortSlot);
        // Same as the overload above, except the inventory add is given no slot index.
        if (shortcutItem.persistentCount <= 0)
        {
            Debug.LogError("target item isn`t inventory item bacause that item persistentCount <= 0");
            return;
        }
        //移除ShortcutContainer下Item
        ShortcutContainer.instance.DropItemsOfSlot(shortSlot, shortcutItem.count);
        //添加ShortcutContainer下Item到InventoryContainer容器
        InventoryContainer.instance.AddItemsToContainer(new Item(shortcutItem.id, shortcutItem.persistentCount, 0, shortcutItem.durability));
    }
    #endregion

    #region Swap Item between (ArmorContainer inventory)
    public static void DropArmorContainerItemToInventory()
    {
        int slot = 0;
        // Maps the armor type chosen in the UI to its slot: helmet 0, chestplate 1, leggings 2,
        // boots 3. Any other value leaves slot 0.
        switch (UIGameDirector.mInstance.curArmorType)
        {
            case ArmorType.helmet:
                slot = 0;
                break;
            case ArmorType.chestplate:
                slot = 1;
                break;
            case ArmorType.leggings:
                slot = 2;
                break;
            case ArmorType.boots:
                slot = 3;
                break;
            default:
                break;
        }
        Item ArmorItem = ArmorContainer.instance.GetItemAtSlot(slot);
        // Acts only when the armor item has a persistent count. It then adds that count to the
        // inventory, resets the armor UI with id 0 and an empty name, and clears the slot.
        // Otherwise nothing changes.
        if (ArmorItem.persistentCount > 0)
        {
            InventoryContainer.instance.AddItemsToContainer(new Item(ArmorItem.id, ArmorItem.persistentCount, 0, ArmorItem.durability));
            UIGameDirector.mInstance.EquipArmorWithId(0, string.Empty);
            ArmorContainer.instance.ClearItemAtSlot(slot);
        }
    }

    public static void InventorySwapItemWithArmorContainer(BagItemInfo info)
    {
        // The logo name must contain an underscore. Its second underscore-separated part must
        // equal the name of the current armor type, so a name like "x_helmet" matches helmet. On a
        // mismatch nothing happens.
        string[] coo = info.logoName.Split('_');
        if (coo[1] == UIGameDirector.mInstance.curArmorType.ToString())
        {
            int slot = 0;
            switch (UIGameDirector.mInstance.curArmorType)
            {
                case ArmorType.helmet:
                    slot = 0;
                    break;
                case ArmorType.chestplate:
                    slot = 1;
                    break;
                case ArmorType.leggings:
                    slot = 2;
                    break;
                case ArmorType.boots:
                    slot = 3;
                    break;
                default:
                    break;
            }
            // The old armor item is read before SetItemAtSlot replaces it with the inventory item.
            // The inventory slot is then dropped by the count in info.
            Item ArmorItem = ArmorContainer.instance.GetItemAtSlot(slot);
            ArmorContainer.instance.SetItemAtSlot(InventoryContainer.instance.GetItemAtSlot(info.index), slot);
            InventoryContainer.instance.DropItemsOfSlot(info.index, info.num);
            // An empty armor slot (id 0) has nothing to return. Otherwise an old piece with a
            // persistent count goes back into the inventory slot just freed. Any other old piece
            // goes to the first bag slot with id 0, or to slot 0 if none is empty.
            if (ArmorItem.id == 0) { }
            else if (ArmorItem.persistentCount > 0)
            {
                InventoryContainer.instance.AddItemsToContainer(new Item(ArmorItem.id, ArmorItem.persistentCount, 0, ArmorItem.durability), info.index);
            }
            else
            {
                int emptyIndex = 0;
                Item[] itemList = BagContainer.instance.GetItems();
                for (int i = 0; i < itemList.Length; i++)
                {
                    if (itemList[i].id == 0)
                    {
                        emptyIndex = i;
                        break;
                    }
                }
                BagContainer.instance.AddItemsToContainer(new Item(ArmorItem.id, 0, ArmorItem.nonPersistentCount, ArmorItem.durability), emptyIndex);
            }
            // The armor UI is updated last, with the new item's id and logo name.
            UIGameDirector.mInstance.EquipArmorWithId(info.id, info.logoName);
        }
    }

    public static void DropArmorContainerItemToBag()
    {
        int slot = 0;
        switch (UIGameDirector.mInstance.curArmorType)
        {
            case ArmorType.helmet:
                slot = 0;
                break;
            case ArmorType.chestplate:
                slot = 1;
                break;
            case ArmorType.leggings:
                slot = 2;
                break;
            case ArmorType.boots:
                slot = 3;
                break;
            default:
                break;
        }
        Item ArmorItem = ArmorContainer.instance.GetItemAtSlot(slot);
        // Bag counterpart of the inventory drop above, with the same slot choice. It acts only
        // when the armor item has a non-persistent count, and then adds only that count to the
        // bag.
        if (ArmorItem.nonPersistentCount > 0)
        {
            BagContainer.instance.AddItemsToContainer(new Item(ArmorItem.id, 0, ArmorItem.nonPersistentCount, ArmorItem.durability));
            UIGameDirector.mInstance.EquipArmorWithId(0, string.Empty);
            ArmorContainer.instance.ClearItemAtSlot(slot);
        }
    }

    public static void BagSwapItemWithArmorContainer(BagItemInfo info)
    {
        string[] coo = info.logoName.Split('_');
        // Same logo-name check and slot choice as the inventory swap, but the new armor piece
        // comes from the bag slot.
        if (coo[1] == UIGameDirector.mInstance.curArmorType.ToString())
        {
            int slot = 0;
            switch (UIGameDirector.mInstance.curArmorType)
            {
                case ArmorType.helmet:
                    slot = 0;
                    break;
                case ArmorType.chestplate:
                    slot = 1;
                    break;
                case ArmorType.leggings:
                    slot = 2;
                    break;
                case ArmorType.boots:
                    slot = 3;
                    break;
                default:
                    break;
            }
            Item ArmorItem = ArmorContainer.instance.GetItemAtSlot(slot);
            ArmorContainer.instance.SetItemAtSlot(BagContainer.instance.GetItemAtSlot(info.index), slot);
            BagContainer.instance.DropItemsOfSlot(info.index, info.num);
            // An empty armor slot has nothing to return. An old piece with a non-persistent count
            // goes back into the bag slot just freed. Any other old piece goes, with its
            // persistent count, to the first inventory slot with id 0, or to slot 0 if none is
            // empty.
            if (ArmorItem.id == 0) { }
            else if (ArmorItem.nonPersistentCount > 0)
            {
                BagContainer.instance.AddItemsToContainer(new Item(ArmorItem.id, 0, ArmorItem.nonPersistentCount, ArmorItem.durability), info.index);
            }
            else
            {
                int emptyIndex = 0;
                Item[] itemList = InventoryContainer.instance.GetItems();
                for (int i = 0; i < itemList.Length; i++)
                {
                    if (itemList[i].id == 0)
                    {
                        emptyIndex = i;
                        break;
                    }
                }
                InventoryContainer.instance.AddItemsToContainer(new Item(ArmorItem.id, ArmorItem.persistentCount, 0, ArmorItem.durability), emptyIndex);
            }
            UIGameDirector.mInstance.EquipArmorWithId(info.id, info.logoName);
        }
    }
    #endregion
    #endregion

    #endregion
}
