using UnityEngine;

/// <summary>
/// An item lying on the ground. index is unique per dropper; model is null once picked up.
/// </summary>
public class DroppedItem
{
    public string dropper;
    public int index;
    public Item item;
    public Transform model;
    public Vector3 position;
}
