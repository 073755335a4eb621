
/// <summary>
/// Holds a static initialization flag and a private unlock method taking a product identifier.
/// </summary>
public class SWIOSPaymentManager
{
    static bool IsInitialized = false;

    private static void UnlockProducts(string productIdentifier)
    {
    }
}
