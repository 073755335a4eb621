/*
 * Holds a six-slot, one-row bar as one static instance. After each successful slot drop it saves
 * its persistent items to PlayerPrefs under its container type key. Unlike the inventory, it loads
 * nothing in Initialize, and its adds do not save.
 */
using UnityEngine;

public class ShortcutContainer: ItemsContainer
{
	public static ShortcutContainer instance;
	static ShortcutContainer()
	{
		instance = new ShortcutContainer();
		instance.Initialize();
	}
	
    public ShortcutContainer():base()
    {

    }
	
	public override bool DropItemsOfSlot(int slot, int count)
	{
		bool ret = base.DropItemsOfSlot(slot, count);
		if (ret) {
			SavePersistentItems();
		}
		return ret;
	}
	
	public override bool DropNonPersistentItemsOfSlot(int slot, int count)
    {
        bool ret = base.DropNonPersistentItemsOfSlot(slot, count);
        if (ret)
        {
            SavePersistentItems();
        }
		return ret;
	}
	
	public override bool DropPersistentItemsOfSlot(int slot, int count)
	{
		bool ret = base.DropPersistentItemsOfSlot(slot, count);
		if (ret) {
			SavePersistentItems();
		}
		return ret;
	}

    public override string GetContainerType()
    {
        return "ShortCutContainer";
    }

    public override void Initialize()
    {
        this.itemColumns = 6;
        this.itemRows = 1;
        this.itemRowsPer = 1;
		this.InitWithContainerSize(this.itemColumns * this.itemRows);
    }
}
