using UnityEngine;

/// <summary>
/// The touch requests for the world, set by TapManager: MouseButtonDown0 for a tap, which places
/// or uses what is in hand, MouseButtonDown1 for a long press, which digs.
/// </summary>
[AddComponentMenu("VoxelEngine/Builder")]
public class Builder : MonoBehaviour
{
    public bool MouseButtonDown0 = false;
    public bool MouseButtonDown1 = false;
}
