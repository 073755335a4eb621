/// <summary>
/// The world chosen for the game: the lobby sets MapName (WorldGenerator.mapName reads the same
/// value), and CanBuild lets players place and dig blocks.
/// </summary>
public static class WorldConfigure
{
    public static string MapName = UserDataKit.mapNameArray[0];

    public static bool CanBuild = true;
}
