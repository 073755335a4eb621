using System.Collections.Generic;

/// <summary>
/// Where the chests (block 54) of the loaded world stand, in the order of the world file. The
/// random ones wait in their own list until a round decides which of them stay.
/// </summary>
public static class RegisterChest
{
    public static List<Vector3i> ChestsPositionList = new List<Vector3i>();

    public static List<Vector3i> ChestsRandomPositionList = new List<Vector3i>();

    public static void unRegisterRandomChest(Vector3i pos)
    {
        ChestsRandomPositionList.Remove(pos);
    }
}
