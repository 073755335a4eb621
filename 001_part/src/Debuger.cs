using UnityEngine;

/// <summary>
/// The game's debug log; it goes to the Unity log.
/// </summary>
public class Debuger
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }
}
