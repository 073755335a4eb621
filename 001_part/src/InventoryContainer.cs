/*
 * Holds the player's 33-slot inventory as one static instance and saves it to PlayerPrefs under
 * NewInventory after each successful add, purchase or slot drop. Initialize loads the saved string
 * right after sizing the slots. Only the id, persistent count and durability are saved, so
 * non-persistent counts come back as zero after a load.
 */
using UnityEngine;

public class InventoryContainer : ItemsContainer
{
    public static InventoryContainer instance;
    static InventoryContainer()
    {
        instance = new InventoryContainer();
        instance.Initialize();
    }

    public InventoryContainer():base()
    {

    }

    public override bool AddItemsToContainer(Item item)
    {
        bool ret = base.AddItemsToContainer(item);
        if (ret)
        {
            SaveInventory();
        }
        return ret;
    }

    /// <summary>
    /// Declared with new, so the saving version runs only through an InventoryContainer reference.
    /// Called through an ItemsContainer reference, the base version runs and nothing is saved.
    /// </summary>
    public new virtual bool BuyIAPItemsToContainer(Item item)
    {
        bool ret = base.BuyIAPItemsToContainer(item);
        if (ret)
        {
            SaveInventory();
        }
        return ret;
    }

    public override bool DropItemsOfSlot(int slot, int count)
    {
        bool ret = base.DropItemsOfSlot(slot, count);
        if (ret)
        {
            SaveInventory();
        }
        return ret;
    }

    public override bool DropPersistentItemsOfSlot(int slot, int count)
    {
        bool ret = base.DropPersistentItemsOfSlot(slot, count);
        if (ret)
        {
            SaveInventory();
        }
        return ret;
    }

    public override string GetContainerType()
    {
        return "InventoryContainer";
    }

    public override void Initialize()
    {
        this.itemColumns = 11;
        this.itemRows = 3;
        this.itemRowsPer = 3;
        this.InitWithContainerSize(this.itemColumns * this.itemRows);
        this.LoadInventory();
    }

    public void LoadInventory()
    {
        char[] separator = { ',' };
        // Records are separated by commas, and each one holds slot, id, persistent count and
        // durability separated by tabs. For example, the record 2, 5, 3, -1000 puts 3 of id 5 into
        // slot 2. The trailing tab leaves a fifth field that is never read.
        string[] items = PlayerPrefs.GetString("NewInventory", string.Empty).Split(separator);
        for (int i = 0; i < items.Length; i++)
        {
            if (!string.IsNullOrEmpty(items[i]))
            {
                char[] chArray2 = { '\t' };
                string[] strArray2 = items[i].Split(chArray2);
                int index = int.Parse(strArray2[0]);
                itemsInSlots[index].id = int.Parse(strArray2[1]);
                itemsInSlots[index].persistentCount = int.Parse(strArray2[2]);
                itemsInSlots[index].nonPersistentCount = 0;
                itemsInSlots[index].durability = int.Parse(strArray2[3]);
            }
        }
    }

    public void SaveInventory()
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        for (int i = 0; i < itemsInSlots.Length; i++)
        {
            if (itemsInSlots[i].id != 0)
            {

                builder.AppendFormat("{0}\t{1}\t{2}\t{3}\t", i, itemsInSlots[i].id, itemsInSlots[i].persistentCount, itemsInSlots[i].durability);
                // A record in the last slot gets no comma, so saved strings often end in one. The
                // empty entry this leaves is skipped on load.
                if (i != itemsInSlots.Length - 1)
                {
                    builder.Append(",");
                }
            }
        }
        PlayerPrefs.SetString("NewInventory", builder.ToString());
    }


    public void ClearInventory()
    {
        PlayerPrefs.SetString("NewInventory", string.Empty);
    }

    /// <summary>
    /// Reloading first overwrites the saved slots with their stored values, and only then is the
    /// purchase added and saved.
    /// </summary>
    public bool AddIapItemsToInventory(Item item)
    {
        LoadInventory();
        return BuyIAPItemsToContainer(item);
    }
}
