// Stand-in for the ad service's data privacy helper: opens a placeholder address instead of the service's
// personal data page.
using UnityEngine;

public class DataPrivacyUnityDirector
{
    public const string PrivacyUrl = "https://example.invalid/privacy";

    public static readonly DataPrivacyUnityDirector Instance = new DataPrivacyUnityDirector();

    public void OpenDataPrivacyUrl()
    {
        Application.OpenURL(PrivacyUrl);
    }
}
