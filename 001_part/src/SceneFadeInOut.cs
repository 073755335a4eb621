using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sits on sceneFadeInOutPrefab and lives across scenes. ToScene fades the screen out, loads the
/// scene and fades the new one in. The fade is drawn by a UIPanel on the same object, if it has
/// one.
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
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    /// <summary>
    /// Stops any fade and shows the scene.
    /// </summary>
    public void Init()
    {
        StopAllCoroutines();
        SetAlpha(0f);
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
            SetAlpha(t / fadeTime);
            yield return null;
        }
        SetAlpha(1f);
        SceneManager.LoadScene(sceneName);
        // The load takes effect at the end of this frame.
        yield return null;
        for (float t = 0f; t < fadeTime; t += Time.deltaTime)
        {
            SetAlpha(1f - t / fadeTime);
            yield return null;
        }
        SetAlpha(0f);
    }

    void SetAlpha(float alpha)
    {
        if (fadePanel != null)
        {
            fadePanel.alpha = alpha;
        }
    }
}
