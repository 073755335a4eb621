/*
 * Base for fixed-size item grids. Subclasses set column and row counts and call
 * InitWithContainerSize from Initialize, and every other method reads or changes the itemsInSlots
 * array in place. Each slot splits its count into a persistent part and a non-persistent part.
 * Drops take from the non-persistent part first, and a slot whose total reaches zero gets id 0,
 * which marks it empty. Persistent counts can be saved to and loaded from PlayerPrefs under the
 * key that GetContainerType returns.
 */
using UnityEngine;


public abstract class ItemsContainer
{
    public int itemColumns;

    public int itemRows;

    public int itemRowsPer;

    /// <summary>
    /// Null until InitWithContainerSize runs, and nearly every method reads its Length, so
    /// Initialize must have been called first.
    /// </summary>
    public Item[] itemsInSlots;

    public abstract string GetContainerType();


    public abstract void Initialize();

    protected ItemsContainer()
    {
    }

    public virtual bool ContainsItemsOfId(int id)
    {
        for (int i = 0; i < itemsInSlots.Length; i++)
        {
            if (itemsInSlots[i].id == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Adds the item to the first slot that already holds its id, ignoring durability, or else to
    /// the first empty slot. It returns false only when neither exists. An item with id 0 changes
    /// nothing and returns true. For example, with slots [id 5, empty, id 7] and an incoming id 7,
    /// the counts join slot 2 even though slot 1 was noted as free.
    /// </summary>
    public virtual bool BuyIAPItemsToContainer(Item item)
    {
        if (item.id != 0)
        {
            int targetSlot = -1;
            for (int i = 0; i < itemsInSlots.Length; i++)
            {
                if (this.itemsInSlots[i].id == item.id)
                {
                    this.itemsInSlots[i].persistentCount += item.persistentCount;
                    this.itemsInSlots[i].nonPersistentCount += item.nonPersistentCount;
                    return true;
                }
                else if (itemsInSlots[i].id == 0 && targetSlot == -1)
                {
                    targetSlot = i;
                }
            }
            if (targetSlot == -1)
            {
                return false;
            }
            this.itemsInSlots[targetSlot].id = item.id;
            this.itemsInSlots[targetSlot].persistentCount = item.persistentCount;
            this.itemsInSlots[targetSlot].nonPersistentCount = item.nonPersistentCount;
            this.itemsInSlots[targetSlot].durability = item.durability;
        }
        return true;
    }

    /// <summary>
    /// Unlike the purchase path, merging happens only into slots whose durability is -1000, or for
    /// any of the four listed ids. Other items take a new empty slot. When merging, the incoming
    /// item's durability is discarded.
    /// </summary>
    public virtual bool AddItemsToContainer(Item item)
    {
        if (item.id != 0)
        {
            int targetSlot = -1;
            for (int i = 0; i < itemsInSlots.Length; i++)
            {
                // The test reads the slot's durability, not the item's. The first matching slot in
                // index order wins even when an empty slot came earlier.
                if (itemsInSlots[i].durability == -1000 || item.id == 260 || item.id == 297 || item.id == 349 || item.id == 319)
                {
                    if (this.itemsInSlots[i].id == item.id)
                    {
                        this.itemsInSlots[i].persistentCount += item.persistentCount;
                        this.itemsInSlots[i].nonPersistentCount += item.nonPersistentCount;
                        return true;
                    }
                }
                if (itemsInSlots[i].id == 0 && targetSlot == -1)
                {
                    targetSlot = i;
                }
            }
            if (targetSlot == -1)
            {
                return false;
            }
            this.itemsInSlots[targetSlot].id = item.id;
            this.itemsInSlots[targetSlot].persistentCount = item.persistentCount;
            this.itemsInSlots[targetSlot].nonPersistentCount = item.nonPersistentCount;
            this.itemsInSlots[targetSlot].durability = item.durability;
        }
        return true;
    }

    /// <summary>
    /// An out-of-range slot returns false. An occupied slot falls back to the automatic add above,
    /// so the item can end up in a different slot.
    /// </summary>
    public virtual bool AddItemsToContainer(Item item, int slot)
    {
        if ((slot < 0) || (slot >= this.itemsInSlots.Length))
        {
            return false;
        }
        if (item.id != 0)
        {
            if (this.itemsInSlots[slot].id != 0)
            {
                return this.AddItemsToContainer(item);
            }
            // With an empty target slot and an item of durability -1000, existing stacks of the
            // same id are tried first. A stack is skipped when merging would put non-persistent
            // items onto a slot that holds persistent ones, or the reverse. For example, a slot
            // with 2 persistent of id 3 is skipped for an item with 1 non-persistent, which then
            // lands in the chosen slot.
            if (item.durability == -1000)
            {
                for (int i = 0; i < itemsInSlots.Length; i++)
                {
                    int id = this.itemsInSlots[i].id;
                    if (id == item.id)
                    {
                        if ((this.itemsInSlots[i].persistentCount > 0) && (item.nonPersistentCount > 0))
                        {
                            continue;
                        }
                        if ((this.itemsInSlots[i].nonPersistentCount > 0) && (item.persistentCount > 0))
                        {
                            continue;
                        }
                        this.itemsInSlots[i].persistentCount += item.persistentCount;
                        this.itemsInSlots[i].nonPersistentCount += item.nonPersistentCount;
                        return true;
                    }
                }
            }
            this.itemsInSlots[slot].id = item.id;
            this.itemsInSlots[slot].persistentCount = item.persistentCount;
            this.itemsInSlots[slot].nonPersistentCount = item.nonPersistentCount;
            this.itemsInSlots[slot].durability = item.durability;
        }
        return true;
    }

    /// <summary>
    /// Resets every slot to id 0, zero counts and durability -1000 without touching PlayerPrefs.
    /// </summary>
    public virtual void ClearItemsContainer()
    {
        for (int i = 0; i < this.itemsInSlots.Length; i++)
        {
            this.itemsInSlots[i].id = 0;
            this.itemsInSlots[i].persistentCount = 0;
            this.itemsInSlots[i].nonPersistentCount = 0;
            this.itemsInSlots[i].durability = -1000;
        }
    }

    /// <summary>
    /// Only empties the saved string, so the slots in memory keep their items.
    /// </summary>
    public virtual void ClearPersistentItems()
    {
        PlayerPrefs.SetString(this.GetContainerType(), string.Empty);
    }

    /// <summary>
    /// Works on the first slot with the id, taking from the non-persistent part first and the rest
    /// from the persistent part. For example, with 2 non-persistent and 5 persistent, dropping 4
    /// leaves -2 non-persistent, so persistent becomes 3 and non-persistent 0. If that first slot
    /// holds too few, false is returned and later slots with the same id are not tried.
    /// </summary>
    public virtual bool DropItemsOfId(int id, int count)
    {
        for (int i = 0; i < this.itemsInSlots.Length; i++)
        {
            if (this.itemsInSlots[i].id == id)
            {
                if (count > this.itemsInSlots[i].count)
                {
                    return false;
                }
                this.itemsInSlots[i].nonPersistentCount -= count;
                if (this.itemsInSlots[i].nonPersistentCount < 0)
                {
                    this.itemsInSlots[i].persistentCount += this.itemsInSlots[i].nonPersistentCount;
                    this.itemsInSlots[i].nonPersistentCount = 0;
                }
                if (this.itemsInSlots[i].count == 0)
                {
                    this.itemsInSlots[i].id = 0;
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same subtraction as DropItemsOfId, applied to a given slot. The index is not range-checked,
    /// so callers must pass a value from 0 to Length-1.
    /// </summary>
    public virtual bool DropItemsOfSlot(int slot, int count)
    {
        if (count > this.itemsInSlots[slot].count)
        {
            return false;
        }
        this.itemsInSlots[slot].nonPersistentCount -= count;
        if (this.itemsInSlots[slot].nonPersistentCount < 0)
        {
            this.itemsInSlots[slot].persistentCount += this.itemsInSlots[slot].nonPersistentCount;
            this.itemsInSlots[slot].nonPersistentCount = 0;
        }
        if (this.itemsInSlots[slot].count == 0)
        {
            this.itemsInSlots[slot].id = 0;
        }
        return true;
    }

    /// <summary>
    /// Takes only from the non-persistent part of the first slot with the id. A request larger than
    /// that part fails even if persistent items would cover it.
    /// </summary>
    public virtual bool DropNonPersistentItemsOfId(int id, int count)
    {
        for (int i = 0; i < this.itemsInSlots.Length; i++)
        {
            if (this.itemsInSlots[i].id == id)
            {
                if (count > this.itemsInSlots[i].nonPersistentCount)
                {
                    return false;
                }
                this.itemsInSlots[i].nonPersistentCount -= count;
                if (this.itemsInSlots[i].count == 0)
                {
                    this.itemsInSlots[i].id = 0;
                }
                return true;
            }
        }
        return false;
    }

    public virtual bool DropNonPersistentItemsOfSlot(int slot, int count)
    {
        if (count > this.itemsInSlots[slot].nonPersistentCount)
        {
            return false;
        }
        this.itemsInSlots[slot].nonPersistentCount -= count;
        if (this.itemsInSlots[slot].count == 0)
        {
            this.itemsInSlots[slot].id = 0;
        }
        return true;
    }

    /// <summary>
    /// Same as the non-persistent version, applied to the persistent part of the first slot with
    /// the id.
    /// </summary>
    public virtual bool DropPersistentItemsOfId(int id, int count)
    {
        for (int i = 0; i < this.itemsInSlots.Length; i++)
        {
            if (this.itemsInSlots[i].id == id)
            {
                if (count > this.itemsInSlots[i].persistentCount)
                {
                    return false;
                }
                this.itemsInSlots[i].persistentCount -= count;
                if (this.itemsInSlots[i].count == 0)
                {
                    this.itemsInSlots[i].id = 0;
                }
                return true;
            }
        }
        return false;
    }

    public virtual bool DropPersistentItemsOfSlot(int slot, int count)
    {
        if (count > this.itemsInSlots[slot].persistentCount)
        {
            return false;
        }
        this.itemsInSlots[slot].persistentCount -= count;
        if (this.itemsInSlots[slot].count == 0)
        {
            this.itemsInSlots[slot].id = 0;
        }
        return true;
    }

    /// <summary>
    /// Swaps all four fields of two slots. Equal indices do nothing but still return true, and any
    /// out-of-range index returns false.
    /// </summary>
    public virtual bool ExchangeItemsSlot(int fromSlot, int toSlot)
    {
        if ((fromSlot < 0) || (fromSlot >= this.itemsInSlots.Length))
        {
            return false;
        }
        if ((toSlot < 0) || (toSlot >= this.itemsInSlots.Length))
        {
            return false;
        }
        if (fromSlot != toSlot)
        {
            int id = this.itemsInSlots[toSlot].id;
            int persistentCount = this.itemsInSlots[toSlot].persistentCount;
            int nonPersistentCount = this.itemsInSlots[toSlot].nonPersistentCount;
            int durability = this.itemsInSlots[toSlot].durability;
            this.itemsInSlots[toSlot].id = this.itemsInSlots[fromSlot].id;
            this.itemsInSlots[toSlot].persistentCount = this.itemsInSlots[fromSlot].persistentCount;
            this.itemsInSlots[toSlot].nonPersistentCount = this.itemsInSlots[fromSlot].nonPersistentCount;
            this.itemsInSlots[toSlot].durability = this.itemsInSlots[fromSlot].durability;
            this.itemsInSlots[fromSlot].id = id;
            this.itemsInSlots[fromSlot].persistentCount = persistentCount;
            this.itemsInSlots[fromSlot].nonPersistentCount = nonPersistentCount;
            this.itemsInSlots[fromSlot].durability = durability;
        }
        return true;
    }

    /// <summary>
    /// Returns a copy of the slot struct, so changing the result leaves the container unchanged.
    /// Outside the range it returns an empty item.
    /// </summary>
    public virtual Item GetItemAtSlot(int slot)
    {
        if ((slot >= 0) && (slot < this.itemsInSlots.Length))
        {
            return this.itemsInSlots[slot];
        }
        return new Item(0, 0, 0, -1000);
    }

    public virtual int GetItemCountOfSlot(int slot)
    {
        if ((slot >= 0) && (slot < this.itemsInSlots.Length))
        {
            return this.itemsInSlots[slot].count;
        }
        return 0;
    }

    public virtual int GetItemIdAtSlot(int slot)
    {
        if ((slot >= 0) && (slot < this.itemsInSlots.Length))
        {
            return this.itemsInSlots[slot].id;
        }
        return 0;
    }

    public virtual int GetItemNonPersistentCountOfSlot(int slot)
    {
        if ((slot >= 0) && (slot < this.itemsInSlots.Length))
        {
            return this.itemsInSlots[slot].nonPersistentCount;
        }
        return 0;
    }

    public virtual int GetItemPersistentCountOfSlot(int slot)
    {
        if ((slot >= 0) && (slot < this.itemsInSlots.Length))
        {
            return this.itemsInSlots[slot].persistentCount;
        }
        return 0;
    }

    /// <summary>
    /// Replaces the whole array, dropping any items held before. Each slot starts as id 0 with
    /// durability -1000.
    /// </summary>
    public virtual void InitWithContainerSize(int size)
    {
        this.itemsInSlots = new Item[size];
        for (int i = 0; i < size; i++)
        {
            this.itemsInSlots[i].id = 0;
            this.itemsInSlots[i].persistentCount = 0;
            this.itemsInSlots[i].nonPersistentCount = 0;
            this.itemsInSlots[i].durability = -1000;
        }
    }

    /// <summary>
    /// Reads comma-separated groups of four values (slot, id, persistent count, durability), as
    /// SavePersistentItems writes them. Each named slot is overwritten whole, with a non-persistent
    /// count of 0. For example, 0,12,3,-1000,4,7,1,50 puts 3 of id 12 in slot 0 and 1 of id 7 with
    /// durability 50 in slot 4. Slots that are not named keep their contents, and SetItemAtSlot
    /// ignores out-of-range indices.
    /// </summary>
    public Item[] LoadPersistentItems()
    {
        string str = PlayerPrefs.GetString(this.GetContainerType(), string.Empty);
        if (string.IsNullOrEmpty(str))
        {
            return this.itemsInSlots;
        }
        char[] separator = new char[] { ',' };
        string[] items = str.Split(separator);
        if (items.Length == 0)
        {
            return this.itemsInSlots;
        }
        for (int i = 0; i < items.Length; i += 4)
        {

            int index = int.Parse(items[i]);
            Item dragItem = new Item(int.Parse(items[i + 1]), int.Parse(items[i + 2]), 0, int.Parse(items[i + 3]));
            this.SetItemAtSlot(dragItem, index);
        }
        return this.itemsInSlots;
    }

    /// <summary>
    /// Writes only slots holding persistent items, one group of four per slot joined by commas.
    /// When no slot qualifies, the saved key is emptied instead.
    /// </summary>
    public void SavePersistentItems()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        for (int i = 0; i < itemsInSlots.Length; i++)
        {
            if (itemsInSlots[i].persistentCount > 0)
            {
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }
                sb.AppendFormat("{0},{1},{2},{3}", i, itemsInSlots[i].id, itemsInSlots[i].persistentCount, itemsInSlots[i].durability);
            }
        }
        if (sb.Length > 0)
        {
            PlayerPrefs.SetString(this.GetContainerType(), sb.ToString());
        }
        else
        {
            this.ClearPersistentItems();
        }
    }

    public virtual bool SetItemAtSlot(Item item, int slot)
    {
        if ((slot < 0) || (slot >= this.itemsInSlots.Length))
        {
            return false;
        }
        this.itemsInSlots[slot] = item;
        return true;
    }

    public virtual bool ClearItemAtSlot(int slot)
    {
        if ((slot < 0) || (slot >= this.itemsInSlots.Length))
        {
            return false;
        }
        itemsInSlots[slot].id = 0;
        itemsInSlots[slot].persistentCount = 0;
        itemsInSlots[slot].nonPersistentCount = 0;
        itemsInSlots[slot].durability = -1000;
        return true;
    }

    public virtual bool SetItemDurabilityAtSlot(int durability, int slot)
    {
        if ((slot < 0) || (slot >= this.itemsInSlots.Length))
        {
            return false;
        }

        itemsInSlots[slot].durability = durability;
        return true;
    }

    /// <summary>
    /// An out-of-range slot returns -1, which differs from the -1000 of an empty slot.
    /// </summary>
    public virtual int GetItemDurabilityAtSlot(int slot)
    {
        if ((slot < 0) || (slot >= this.itemsInSlots.Length))
        {
            return -1;
        }

        return itemsInSlots[slot].durability;
    }

    /// <summary>
    /// Returns the live array, so callers that change it change the container.
    /// </summary>
    public virtual Item[] GetItems()
    {
        return itemsInSlots;
    }
}
