/*
 * Describes one slot's contents. count adds the persistent and non-persistent parts, and
 * durability defaults to -1000, the value the containers give cleared slots.
 */
using UnityEngine;

public struct Item
{
    public int id;
    public int persistentCount;
    public int nonPersistentCount;
    public int count
    {
        get
        {
            return persistentCount + nonPersistentCount;
        }
    }
    public int durability;
    public Item(int i, int pc, int npc,int d = -1000)
    {
        id = i;
        persistentCount = pc;
        nonPersistentCount = npc;
        durability = d;
    }
}
