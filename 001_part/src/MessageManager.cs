/// <summary>
/// Shows a player's chat line in the local chat box as "sender^text".
/// </summary>
public class MessageManager
{
    public static void AddMessage(string sender, string text)
    {
        UIMessageManager.mInstance.AddOneLocalChatMessage(sender + "^" + text);
    }
}
