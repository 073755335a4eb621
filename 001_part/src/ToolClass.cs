using System.Collections.Generic;
using UnityEngine;

public class ToolClass
{
    /// <summary>
    /// Seconds a panel switch takes; callers wait this long before touch input comes back.
    /// </summary>
    public const float panelJumpTime = 0.3f;

    /// <summary>
    /// Wraps text in an NGUI colour tag: ColorString("Hi", "[FF0000]") gives "[FF0000]Hi[-]".
    /// </summary>
    public static string ColorString(string text, string colorTag)
    {
        return colorTag + text + "[-]";
    }

    /// <summary>
    /// Hides the panel being left and shows the one being opened.
    /// </summary>
    public static void PanelJump(GameObject fromPanel, GameObject toPanel)
    {
        if (fromPanel != null)
        {
            fromPanel.SetActive(false);
        }
        if (toPanel != null)
        {
            toPanel.SetActive(true);
        }
    }

    /// <summary>
    /// A shuffled copy of the list; the list itself is left as it is.
    /// </summary>
    public static List<T> RandomSortList<T>(List<T> list)
    {
        List<T> result = new List<T>(list);
        for (int i = result.Count - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            T temp = result[i];
            result[i] = result[j];
            result[j] = temp;
        }
        return result;
    }

    /// <summary>
    /// What a room lists for its password: the SHA-256 (hex) of the room name and the password, so the lobby never
    /// carries the password itself. No password gives the empty string.
    /// </summary>
    public static string HashPassword(string roomName, string password)
    {
        if (string.IsNullOrEmpty(password))
        {
            return string.Empty;
        }
        return System.Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(roomName + "\n" + password)));
    }
}
