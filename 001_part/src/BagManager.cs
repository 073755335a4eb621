/// <summary>
/// Defines two singleton item containers and a manager that moves their contents into the
/// inventory. Each container creates its static instance in a static constructor and sizes its
/// slots in Initialize: the armor container has 4 columns by 1 row, and the bag container has 11 by
/// 3, which is 33 slots. The armor container calls SavePersistentItems after any of its three drop
/// methods, but only when the base drop returns true. SaveInventoryData adds each armor and
/// shortcut item with a positive persistentCount to the inventory container, then clears both
/// source containers.
/// </summary>
public class ArmorContainer : ItemsContainer
{
	public static ArmorContainer instance;

	static ArmorContainer()
	{
		instance = new ArmorContainer();
		instance.Initialize();
	}

	public override bool DropItemsOfSlot(int slot, int count)
	{
		bool bDrop = base.DropItemsOfSlot(slot, count);
		if(bDrop)
		{
			SavePersistentItems();
		}
		return bDrop;
	}

	public override bool DropNonPersistentItemsOfSlot(int slot, int count)
	{
		bool bDrop = base.DropNonPersistentItemsOfSlot(slot, count);
		if(bDrop)
		{
			SavePersistentItems();
		}
		return bDrop;
	}

	public override bool DropPersistentItemsOfSlot(int slot, int count)
	{
		bool bDrop = base.DropPersistentItemsOfSlot(slot, count);
		if(bDrop)
		{
			SavePersistentItems();
		}
		return bDrop;
	}

	public override string GetContainerType()
	{
		return "ArmorContainer";
	}

	public override void Initialize()
	{
		itemColumns = 4;
		itemRows = 1;
		itemRowsPer = 1;
		InitWithContainerSize(itemColumns * itemRows);
	}
}
public class BagContainer : ItemsContainer
{
	public static BagContainer instance;

	static BagContainer()
	{
		instance = new BagContainer();
		instance.Initialize();
	}

	public override string GetContainerType()
	{
		return "BagContainer";
	}

	public override void Initialize()
	{
		itemColumns = 11;
		itemRows = 3;
		itemRowsPer = 3;
		InitWithContainerSize(itemColumns * itemRows);
	}
}
public class BagManager
{
	public static BagManager instance;

	static BagManager()
	{
		instance = new BagManager();
	}

	public void SaveInventoryData()
	{
		var armorItems = ArmorContainer.instance.GetItems();
		var shortcutItems = ShortcutContainer.instance.GetItems();
		Item tItem = new Item();
		Item sItem = new Item();
		for(int i = 0; i < armorItems.Length; i++)
		{
			tItem = armorItems[i];
			if(tItem.persistentCount > 0)
			{
				InventoryContainer.instance.AddItemsToContainer(tItem);
			}
		}
		for(int i = 0; i < shortcutItems.Length; i++)
		{
			sItem = shortcutItems[i];
			if(sItem.persistentCount > 0)
			{
				InventoryContainer.instance.AddItemsToContainer(sItem);
			}
		}
		// Clearing runs only after both copy loops, so each qualifying item has already been added
		// to the inventory.
		ArmorContainer.instance.ClearItemsContainer();
		ShortcutContainer.instance.ClearItemsContainer();
	}
}
