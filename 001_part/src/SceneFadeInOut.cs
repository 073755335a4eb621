using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sits on sceneFadeInOutPrefab and lives across scenes. ToScene fades the screen out, loads the
/// scene and fades the new one in. The fade is drawn by the UIPanel on the same object.
/// </summary>
public class SceneFadeInOut : MonoBehaviour
{
    public static SceneFadeInOut mInstance;

    public float fadeTime = 0.5f;

    UIPanel fadePanel;

    void Awake()
    {
        mInstance = this;
        DontDestroyOnLoad(gameObject);
        fadePanel = GetComponent<UIPanel>();
    }

    void OnDestroy()
    {
        mInstance = null;
    }

    /// <summary>
    /// Stops any fade and shows the scene.
    /// </summary>
    public void Init()
    {
        StopAllCoroutines();
        fadePanel.alpha = 0f;
    }

    public void ToScene(string sceneName)
    {
        StopAllCoroutines();
        StartCoroutine(FadeToScene(sceneName));
    }

    IEnumerator FadeToScene(string sceneName)
    {
        for (float t = 0f; t < fadeTime; t += Time.deltaTime)
        {
            fadePanel.alpha = t / fadeTime;
            yield return null;
        }
        fadePanel.alpha = 1f;
        SceneManager.LoadScene(sceneName);
        // The load takes effect at the end of this frame.
        yield return null;
        for (float t = 0f; t < fadeTime; t += Time.deltaTime)
        {
            fadePanel.alpha = 1f - t / fadeTime;
            yield return null;
        }
        fadePanel.alpha = 0f;
    }
}
