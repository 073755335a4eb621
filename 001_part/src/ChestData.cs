/*
 * Holds a chest's position, its slot array and an open flag, which both filled constructors set to
 * false.
 */
using UnityEngine;

public class ChestData
{
    public ChestSlotData[] slots;
    public bool isOpen;
    public Vec3i position = new Vec3i();

    public ChestData()
    {
    }

    public ChestData(Vector3i p, ChestSlotData d)
    {
        this.position.x = p.x;
        this.position.y = p.y;
        this.position.z = p.z;
        this.slots = new ChestSlotData[] { d };
        this.isOpen = false;
    }

    public ChestData(Vector3i p, ChestSlotData[] d)
    {
        this.position.x = p.x;
        this.position.y = p.y;
        this.position.z = p.z;
        // Keeps the caller's array itself, so later changes to d show in slots.
        this.slots = d;
        this.isOpen = false;
    }
}
