/*
 * Holds a 33-slot view of one chest's contents, rebuilt on demand from the chest data that
 * ChestsManager caches. The static constructor creates and initializes the one shared instance.
 * RefreshWithChest empties every slot and then copies in the stored slot records of the given
 * chest position.
 */
using UnityEngine;

public class ChestContainer : ItemsContainer
{
    public static ChestContainer instance;
    static ChestContainer()
    {
        instance = new ChestContainer();
        instance.Initialize();
    }

    public ChestContainer():base()
    {

    }

    public override string GetContainerType()
    {
        return "ChestContainer";
    }

    public override void Initialize()
    {
        this.itemColumns = 11;
        this.itemRows = 3;
        this.itemRowsPer = 3;
        this.InitWithContainerSize(this.itemColumns * this.itemRows);
    }

    public void RefreshWithChest(Vector3i chestPos)
    {
        ClearItemsContainer();
        ChestData chestData = ChestsManager.GetItemsInChest(chestPos);
        for (int i = 0; i < chestData.slots.Length; i++)
        {
            // Each record's slot byte is used directly as the array index, so it must be below 33.
            // Chest counts go into the non-persistent part only, and the persistent part is forced
            // to zero.
            itemsInSlots[(int)chestData.slots[i].slot].id = chestData.slots[i].id;
            itemsInSlots[(int)chestData.slots[i].slot].nonPersistentCount = chestData.slots[i].count;
            itemsInSlots[(int)chestData.slots[i].slot].persistentCount = 0;
            itemsInSlots[(int)chestData.slots[i].slot].durability = chestData.slots[i].durability;

        }
    }
}
