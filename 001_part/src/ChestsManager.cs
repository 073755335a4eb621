/*
 * Keeps a static cache of chest contents keyed by block position. Callers can read a chest, empty
 * one of its slots or set its open flag. Only RefreshChestsData fills the cache: it clears it and
 * hands it by reference to the IChest implementation set through InitIChestManager, so every
 * lookup misses until that has run. Vec3i and ChestSlotData are plain records, and each slot
 * record carries an item id, a byte count, a byte slot index and a durability.
 */
using System.Collections.Generic;
using UnityEngine;
public class Vec3i
{
    public int x;
    public int y;
    public int z;
}
[System.Serializable]
public class ChestSlotData
{
    public short id;
    public byte count;
    public byte slot;
    public int durability;
    public ChestSlotData() { }
    public ChestSlotData(short i, byte c, byte s,int d)
    {
        id = i;
        count = c;
        slot = s;
        durability = d;
    }
}

public class ChestsManager 
{
    /// <summary>
    /// Stays null until InitIChestManager is called, and RefreshChestsData does nothing while it is
    /// null.
    /// </summary>
    private static IChest _iChest;


    public static void InitIChestManager(IChest tChest)
    {
        _iChest = tChest;
    }
    private static Dictionary<Vector3i, ChestData> _tempChestsData = new Dictionary<Vector3i, ChestData>();

    private static List<Vector3i> _tempChestsPosition = new List<Vector3i>();

    /// <summary>
    /// Positions that are not cached are ignored.
    /// </summary>
    public static void DropItemsInChest(Vector3i chestPos,int slot)
    {
        if (_tempChestsData.ContainsKey(chestPos))
        {
            ChestData chestData = _tempChestsData[chestPos];
            for (int i=0;i< chestData.slots.Length;i++)
            {
                // Only the first record whose slot matches is emptied. Its id and count become 0,
                // while its durability and slot index stay.
                if (chestData.slots[i].slot == slot)
                {
                    chestData.slots[i].id = 0;
                    chestData.slots[i].count = 0;
                    break;
                }
            }
            // Storing the changed value back under the same key keeps the change whether ChestData
            // is a value type or a reference type.
            _tempChestsData[chestPos] = chestData;
        }
    }

    public static void UpdateChestStatus(Vector3i chestPos, bool tIsopen)
    {
        if (_tempChestsData.ContainsKey(chestPos))
        {
            ChestData chestData = _tempChestsData[chestPos];
            chestData.isOpen = tIsopen;
            _tempChestsData[chestPos] = chestData;
        }
    }

    /// <summary>
    /// An unknown position returns a new empty ChestData at that position that is not stored, so
    /// changes to it are not kept.
    /// </summary>
    public static ChestData GetItemsInChest(Vector3i chestPos)
    {
        if (!_tempChestsData.ContainsKey(chestPos))
        {
            Debug.Log("chestPos not exist " + chestPos.ToString());
            return new ChestData(chestPos, new ChestSlotData[0]);
        }
        return _tempChestsData[chestPos];
    }

    public static void LoadChestsManager()
    {
    }

    public static void RefreshChestsData()
    {
        if (_iChest != null)
        {
            _tempChestsData.Clear();

            // Passed by ref, so the implementation may either fill this dictionary or replace it
            // with another one.
            _iChest.IRefreshChestsData(ref _tempChestsData);

        }
    }


    public static int RandomIndex
    {
        get
        {
            return 0;
        }
    }
}
